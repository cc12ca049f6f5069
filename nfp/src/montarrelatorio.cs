/*
 * Each method appends rows to a DataTable it is given. DataRowCollection.Add fills columns by
 * position, so each table's columns must follow the order of the values passed. The Mod2 methods
 * reuse the Mod1 layout.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace nfp
{
    /// <summary>
    /// Fills the tables of the proto data set for the receipt report.
    /// </summary>
    public class montarrelatorio
    {
        public void MontarCabeca(DataTable tabela, string titulo, string periodo)
        {
            // The issue time comes from the local clock, in the current culture's default format.
            tabela.Rows.Add(titulo, periodo, DateTime.Now.ToString());
        }

        public void MontarEmpresa(empresaescolhida empresa, DataTable tabela)
        {
            // The CNPJ shows as 00.000.000/0000-00 when it has 14 characters after trimming, and
            // as typed otherwise.
            tabela.Rows.Add(empresa.Entidade.Nome, DraleZo.Formatar.FormatarCNPJ(empresa.Entidade.CNPJ));
        }

        /// <summary>
        /// Modelo 1 and 2 files are not tied to a company: the report names the user who sent.
        /// </summary>
        public void MontarEmpresaMod1(DataTable tabela)
        {
            tabela.Rows.Add("Usuário: " + Program.Usuario.Usuario, "");
        }

        public void MontarEmpresaMod2(DataTable tabela)
        {
            MontarEmpresaMod1(tabela);
        }

        public void MontarDadosRecibo(Dictionary<int, consulta> lista, DataTable tabela)
        {
            // Rows follow the dictionary's enumeration order, and the ninth column stays empty.
            // Valor uses two decimals with group separators, so 1234.5 prints as 1,234.50 under an
            // English culture.
            foreach (consulta con in lista.Values)
                tabela.Rows.Add(con.Protocolo, con.Status, con.Alertas, con.NomeArquivo, con.Tamanho, con.DataRec, con.DataPro,
                    con.DataRef, "", con.CFSProc, con.NrAlertas.ToString(), con.Valor.ToString("N2"), con.Problemas);
        }

        public void MontarDadosReciboMod1(Dictionary<int, consulta> lista, DataTable tabela)
        {
            // The reference column joins both period bounds, so values A and B give "A a B".
            foreach (consulta con in lista.Values)
                tabela.Rows.Add(con.Protocolo, con.Status, con.Alertas, con.NomeArquivo, con.Tamanho, con.DataRec, con.DataPro,
                    con.DataIni + " a " + con.DataFin, con.NfsEnviadas, con.NfsProcessa, con.NfsRejeitadas, con.VlrTotalReg, con.Problemas);
        }

        public void MontarDadosReciboMod2(Dictionary<int, consulta> lista, DataTable tabela)
        {
            MontarDadosReciboMod1(lista, tabela);
        }
    }
}
