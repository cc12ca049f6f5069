using System.Data;

namespace nfp
{
    /// <summary>
    /// Data set of the receipt report (recibo): the header (Cabeca), the company or sender
    /// (Empresa) and one row per protocol (Proto), filled by montarrelatorio.
    /// </summary>
    public class proto : DataSet
    {
        public proto()
        {
            DataSetName = "proto";
            Tabela("Cabeca", "Titulo", "Periodo", "Emissao");
            Tabela("Empresa", "Nome", "CNPJ");
            Tabela("Proto", "Protocolo", "Status", "Alertas", "Arquivo", "Tamanho", "DataRec", "DataPro",
                "Referencia", "Enviadas", "Processadas", "Rejeitadas", "Valor", "Problemas");
        }

        private void Tabela(string nome, params string[] colunas)
        {
            DataTable tabela = Tables.Add(nome);
            foreach (string coluna in colunas)
                tabela.Columns.Add(coluna, typeof(string));
        }
    }
}
