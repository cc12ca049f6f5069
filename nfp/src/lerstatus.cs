namespace nfp
{
    /// <summary>
    /// Reads the status code of a Consultar reply: the second pipe-separated field, the same one
    /// lerretornoecf takes as Status. A reply whose second field is not a number gives 0.
    /// </summary>
    public static class lerstatus
    {
        public static int LerStatusConsulta(string retornoconsulta)
        {
            string[] campos = retornoconsulta.Split('|');
            int status = 0;
            if (campos.Length > 1)
                int.TryParse(campos[1].Trim(), out status);
            return status;
        }
    }
}
