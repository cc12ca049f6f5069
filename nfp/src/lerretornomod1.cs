/*
 * Turns the text of a consultation reply into a consulta object. The text is cut in two at the
 * first "ALERTA", or if that is absent at the first "Erro". The part before the cut is read as
 * pipe-delimited fields mapped by position, and the part from the cut onward is stored whole in
 * Problemas.
 */
using System;
using System.Windows.Forms;



namespace nfp
{
    public class lerretornomod1
    {
        /// <summary>
        /// retornoconsulta must not be null, since IndexOf is called on it directly. An empty
        /// string gives a consulta whose text fields are all empty.
        /// </summary>
        public consulta LerArquivoRetornoConsultaMOD1(string retornoconsulta)
        {
            consulta con = new consulta();

            int p2 = retornoconsulta.IndexOf("ALERTA");

            string retorno;

            string retornoAlerta = "";

            // "ALERTA" wins even when "Erro" appears earlier. Both searches are case-sensitive.
            if (p2 == -1)
            {
                p2 = retornoconsulta.IndexOf("Erro");
                if (p2 != -1)
                {
                    // The marker word itself stays in the alert part. For example, "1|OK|Erro x"
                    // gives retorno "1|OK|" and retornoAlerta "Erro x".
                    retorno = retornoconsulta.Substring(0, p2);
                    retornoAlerta = retornoconsulta.Substring(p2);
                }
                else
                    retorno = retornoconsulta;
            }
            else
            {
                retorno = retornoconsulta.Substring(0, p2);
                retornoAlerta = retornoconsulta.Substring(p2);

            }
            // indice counts the pipes seen so far and picks the field, while temp gathers the
            // characters since the previous pipe.
            int indice = 0;
            string temp = "";
            string SProtocolo = "";
            string SStatus = "";
            string SCNPJ = "";
            string SNomeEmpresa = "";
            string SResponsavel = "";
            string STipo = "";
            string SNomeArquivo = "";
            string STamanho = "";
            string SHash = "";
            string SObservacao = "";
            string SDataRec = "";
            string SDataPro = "";
            string STempo = "";
            string SInicio = "";
            string SFim = "";
            string SVlrTotalInf = "";
            string SNfsEnviadas = "";
            string SNfsProcessa = "";
            string SNfsRejeitadas = "";
            string SProblemas = "";
            string SVlrTotalReg = "";

            for (int i = 0; i < retorno.Length; i++)
            {
                // A field is stored only when its closing '|' is read. Text after the last pipe is
                // dropped, so "123|OK" sets Protocolo to "123" but leaves Status empty. Two
                // adjacent pipes store an empty field.
                if (retorno.Substring(i, 1) == "|")
                {
                    // The positions do not follow the declaration order: 2 is the problem text, 16
                    // to 18 are note counts, and 19 and 20 are the totals. Any field past position
                    // 20 is counted and discarded.
                    switch (indice)
                    {
                        case 0: SProtocolo = temp;
                            break;
                        case 1: SStatus = temp;
                            break;
                        case 2: SProblemas = temp;
                            break;
                        case 3: SCNPJ = temp;
                            break;
                        case 4: SNomeEmpresa = temp;
                            break;
                        case 5: SResponsavel = temp;
                            break;
                        case 6: STipo = temp;
                            break;
                        case 7: SNomeArquivo = temp;
                            break;
                        case 8: STamanho = temp;
                            break;
                        case 9: SHash = temp;
                            break;
                        case 10: SObservacao = temp;
                            break;
                        case 11: SDataRec = temp;
                            break;
                        case 12: SDataPro = temp;
                            break;
                        case 13: STempo = temp;
                            break;
                        case 14: SInicio = temp;
                            break;
                        case 15: SFim = temp;
                            break;
                        case 16: SNfsEnviadas = temp;
                            break;
                        case 17: SNfsProcessa = temp;
                            break;
                        case 18: SNfsRejeitadas = temp;
                            break;
                        case 19: SVlrTotalInf = temp;
                            break;
                        case 20: SVlrTotalReg = temp;
                            break;
                    }
                    indice++;
                    temp = "";
                }
                else
                {
                    temp += retorno.Substring(i, 1);
                }
            }

            con.Protocolo = SProtocolo;
            con.Status = SStatus;
            // The problem text at position 2 goes into Alertas, while Problemas receives the
            // trailing alert part. NrAlertas is always 0.
            con.Alertas = SProblemas;
            con.NrAlertas = 0;
            con.CNPJ = SCNPJ;
            con.NomeEmpresa = SNomeEmpresa;
            con.Responsavel = SResponsavel;
            con.TipoProc = STipo;
            con.NomeArquivo = SNomeArquivo;
            con.Tamanho = STamanho;
            con.Hash = SHash;
            con.Observacao = SObservacao;
            con.DataRec = SDataRec;
            con.DataPro = SDataPro;
            con.Tempo = STempo;
            // DataRef and CFSProc have no position in this layout and are always left empty.
            con.DataRef = "";
            con.CFSProc = "";
            con.DataIni = SInicio;
            con.DataFin = SFim;
            con.NfsEnviadas = SNfsEnviadas;
            con.NfsProcessa = SNfsProcessa;
            con.NfsRejeitadas = SNfsRejeitadas;
            con.VlrTotalInf = SVlrTotalInf;
            con.VlrTotalReg = SVlrTotalReg;
            con.Problemas = retornoAlerta;
            return con;
        }
    }
}
