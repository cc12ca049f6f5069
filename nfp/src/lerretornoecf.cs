/*
 * Turns the text reply of a query into a consulta object. The reply is cut at the first ALERTA or
 * ERRO marker. The part before the marker is read character by character as pipe-separated fields
 * that are placed by position, and the rest is stored whole as the problem text. Only the alert
 * count and the value are converted to numbers.
 */
using System;

namespace nfp
{
    public class lerretornoecf
    {
        /// <summary>
        /// retornoconsulta must not be null, because IndexOf is called on it at once.
        /// </summary>
        public consulta LerArquivoRetornoConsultaECF(string  retornoconsulta)
        {

            consulta con = new consulta();


            // From the first "ALERTA", or failing that the first "ERRO", to the end of the reply is
            // kept apart as problem text. Only the part before it is split into fields.
            int pos_alerta = retornoconsulta.IndexOf("ALERTA");
            // Example: "1|OK|ERRO a|ALERTA b" is cut at ALERTA, so "ERRO a|" stays in the field
            // part and "ALERTA b" becomes the problem text.
            string retornosemalerta;
            string cconteudo = "";
            if (pos_alerta == -1)
            {
                pos_alerta = retornoconsulta.IndexOf("ERRO");
                if (pos_alerta != (-1))
                {
                    retornosemalerta = retornoconsulta.Substring(0, pos_alerta);
                    cconteudo = retornoconsulta.Substring(pos_alerta);
                }
                else
                    retornosemalerta = retornoconsulta;            
            }
            else
            {
                retornosemalerta = retornoconsulta.Substring(0, pos_alerta);
                cconteudo = retornoconsulta.Substring(pos_alerta);
            }

            // conta is the number of pipes seen so far and selects which field the finished text
            // fills.
            int conta = 0;
            string conteudo = "";
            string protocolo = "";
            string status = "";
            string alertas = "";
            string nralertas = "";
            string cnpj = "";
            string empresa = "";
            string responsavel = "";
            string TipoProc = "";
            string NomeArquivo = "";
            string tamanho = "";
            string hash = "";
            string observacao = "";
            string datarec = "";
            string datapro = "";
            string tempo = "";
            string dataref = "";
            string cfs = "";
            string valor = "";
            // Fields are filled in order. An empty field between two pipes stores an empty string
            // and still moves conta on.
            for (int i = 0; i < retornosemalerta.Length; i++)
            {
                if (retornosemalerta.Substring(i, 1) == "|")
                {
                    switch (conta)
                    {
                        case 0:
                            protocolo = conteudo;
                            break;
                        case 1:
                            status = conteudo;
                            break;
                        case 2:
                            alertas = conteudo;
                            break;
                        case 3:
                            nralertas = conteudo;
                            break;
                        case 4:
                            cnpj = conteudo;
                            break;
                        case 5:
                            empresa = conteudo;
                            break;
                        case 6:
                            responsavel = conteudo;
                            break;
                        case 7:
                            TipoProc = conteudo;
                            break;
                        case 8:
                             NomeArquivo = conteudo;
                            break;
                        case 9:
                             tamanho = conteudo;
                            break;
                        case 10:
                             hash = conteudo;
                            break;
                        case 11:
                             observacao = conteudo;
                            break;
                        case 12:
                             datarec = conteudo;
                            break;
                        case 13:
                             datapro = conteudo;
                            break;
                        case 14:
                             tempo = conteudo;
                            break;
                        case 15:
                             dataref = conteudo;
                            break;
                        case 16:
                             cfs = conteudo;
                            break;
                        case 17:
                             valor = conteudo;
                            break;

                    }
                    // conta keeps growing past 17, so fields after the eighteenth match no case
                    // and are dropped.
                    conta++;
                    conteudo = "";
                }
                else
                    conteudo += retornosemalerta.Substring(i, 1);
            }
            // Text after the last pipe always goes into valor, whatever its position. Example:
            // "P|S|X" fills protocolo "P" and status "S", then sets valor to "X". A reply that
            // ends with "|" leaves conteudo empty and valor as the loop set it.
            if (!String.IsNullOrEmpty(conteudo))
                valor = conteudo;

            con.Protocolo = protocolo;
            con.Status = status;
            con.Alertas = alertas;
            // Skipped when empty, so NrAlertas keeps the value consulta gives it by default.
            // Non-numeric text makes Convert.ToInt32 throw, and unlike the value, nothing here
            // catches it.
            if (!String.IsNullOrEmpty(nralertas))
                con.NrAlertas = Convert.ToInt32(nralertas);
            con.CNPJ = cnpj;
            con.NomeEmpresa = empresa;
            con.Responsavel = responsavel;
            con.TipoProc = TipoProc;
            con.NomeArquivo = NomeArquivo;
            con.Tamanho = tamanho;
            con.Hash = hash;
            con.Observacao = observacao;
            con.DataRec = datarec;
            con.DataPro = datapro;
            con.Tempo = tempo;
            con.DataRef = dataref;
            con.CFSProc = cfs;
            if (!String.IsNullOrEmpty(valor))
            {
                try
                {
                    con.Valor = Convert.ToDouble(valor);
                }
                catch
                {
                    con.Valor = 0;
                }
            }

            // Includes the ALERTA or ERRO word itself, and stays empty when neither word appears.
            con.Problemas = cconteudo;

            return con;
        }
    }
}
