/*
 * Builds one static OLE DB connection string that opens the application directory through the
 * Visual FoxPro provider, read-write and shareable.
 */
namespace nfp      
{
    public static class conexao
    {
        public static string StringConexao = @"Provider=vfpoledb.1;" +
                                        "data Source=" + diretorio.DiretorioAplicacao + ";" +
                                "Mode=ReadWrite|Share Deny None;" +
                                "Collating Sequence=MACHINE";
    }
}
