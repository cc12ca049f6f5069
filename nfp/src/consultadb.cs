/*
 * Stores and reads results in the nfpret table, whose rows are linked to nfp rows by sharing the
 * same id. Salvar copies a consulta into the Consulta field and then runs Incluir, which writes it
 * as one nfpret row. The two listing methods build their query from the shared cseleciona prefix
 * plus their own where clause, and return the rows keyed by read position. Each of these calls
 * opens its own connection through VerificarConexao, does nothing when that open fails, and closes
 * the connection in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace nfp
{
    public class consultadb
    {
        /// <summary>
        /// Column list and FROM clause shared by both listing methods. It names nfpret as pret and
        /// lists nfp beside it, so every where clause appended to it must include pret.id=nfp.id to
        /// join the two. The trailing space keeps the appended where from running into nfp.
        /// </summary>
        private string cseleciona = "select pret.id,pret.protocolo,pret.status,pret.alerta,pret.cnpj,pret.empresa,pret.responsa,pret.processa,pret.arquivo,pret.tamanho,pret.hash,pret.observ,pret.datarec," +
            "pret.datapro,pret.tempo,pret.dataref,pret.cfs,pret.valor,pret.problema,pret.erro,pret.dataini,pret.datafin,pret.nfsenv,pret.nfsproc,pret.nfsrej,pret.valori,pret.valorr " +
            "from nfpret as pret,nfp ";

        /// <summary>
        /// The record that Incluir writes; only Salvar sets it.
        /// </summary>
        private consulta Consulta = null;
        
        private OleDbConnection oconexao = null;
        
        //Verificar conexao
        private void VerificarConexao()
        {
            // Open failures are swallowed: the user sees a message box and the caller gets a null
            // connection. Errors after the open, from the command itself, are not caught; the
            // callers close the connection in a finally block.
            oconexao = new OleDbConnection(conexao.StringConexao);
            try
            {
                oconexao.Open();
            }
            catch
            {
                oconexao = null;
                MessageBox.Show("Conexao com problema");
            }
        }

        /// <summary>
        /// Must run before Incluir, because Incluir reads every value from the Consulta field.
        /// </summary>
        public void Salvar(consulta Con)
        {
            Consulta = Con;
            Incluir();
        }

        /// <summary>
        /// Incluir is public but depends on Consulta having been set. Called first on a new
        /// instance, it throws a NullReferenceException at the first parameter, and the finally
        /// still closes the connection. The id is written exactly as given, not generated, and the
        /// listing methods find the row only if it equals the id of an nfp row.
        /// </summary>
        public void Incluir()
        {
            VerificarConexao();
            if (oconexao == null) return;

            try
            {
                // The twenty-eight values are bound by position, so each Add must sit in the same
                // slot as its column; data comes between erro and dataini in both lists. data is
                // the only column bound as a date, and the other date fields are stored as text.
                String ss = "insert into nfpret (id,protocolo,status,alerta,cnpj,empresa,responsa,processa,arquivo,tamanho,hash,observ,datarec,datapro,tempo,dataref,cfs,valor,problema,erro,data,dataini,datafin,nfsenv,nfsproc,nfsrej,valori,valorr) " +
                    "values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                OleDbCommand cm = new OleDbCommand(ss, oconexao);

                cm.Parameters.Add("@tnid", OleDbType.Numeric, 8).Value = Consulta.Id;
                cm.Parameters.Add("@proto", OleDbType.VarChar, 30).Value = Consulta.Protocolo;
                cm.Parameters.Add("@stat", OleDbType.VarChar, 10).Value = Consulta.Status;
                cm.Parameters.Add("@aler", OleDbType.VarChar, 100).Value = Consulta.Alertas;
                cm.Parameters.Add("@cn", OleDbType.VarChar, 14).Value = Consulta.CNPJ;
                cm.Parameters.Add("@emp", OleDbType.VarChar, 50).Value = Consulta.NomeEmpresa;
                cm.Parameters.Add("@res", OleDbType.VarChar, 50).Value = Consulta.Responsavel;
                cm.Parameters.Add("@proc", OleDbType.VarChar, 50).Value = Consulta.TipoProc;
                cm.Parameters.Add("@arq", OleDbType.VarChar, 100).Value = Consulta.NomeArquivo;
                cm.Parameters.Add("@tam", OleDbType.VarChar, 10).Value = Consulta.Tamanho;
                cm.Parameters.Add("@has", OleDbType.VarChar, 50).Value = Consulta.Hash;
                cm.Parameters.Add("@obse", OleDbType.VarChar, 100).Value = Consulta.Observacao;
                cm.Parameters.Add("@drec", OleDbType.VarChar, 20).Value = Consulta.DataRec;
                cm.Parameters.Add("@dproc", OleDbType.VarChar, 20).Value = Consulta.DataPro;
                cm.Parameters.Add("@tem", OleDbType.VarChar, 10).Value = Consulta.Tempo;
                cm.Parameters.Add("@dref", OleDbType.VarChar, 20).Value = Consulta.DataRef;
                cm.Parameters.Add("@ncfs", OleDbType.VarChar, 200).Value = Consulta.CFSProc;
                cm.Parameters.Add("@vlr", OleDbType.Double).Value = Consulta.Valor;
                cm.Parameters.Add("@prob", OleDbType.VarChar, 240).Value = Consulta.Problemas;
                cm.Parameters.Add("@err", OleDbType.Numeric, 4).Value = Consulta.NrAlertas;
                cm.Parameters.Add("@dat", OleDbType.Date).Value = Consulta.Data;
                cm.Parameters.Add("@ini", OleDbType.VarChar, 20).Value = Consulta.DataIni;
                cm.Parameters.Add("@fin", OleDbType.VarChar, 20).Value = Consulta.DataFin;
                cm.Parameters.Add("@nenv", OleDbType.VarChar, 10).Value = Consulta.NfsEnviadas;
                cm.Parameters.Add("@nproc", OleDbType.VarChar, 10).Value = Consulta.NfsProcessa;
                cm.Parameters.Add("@nrej", OleDbType.VarChar, 10).Value = Consulta.NfsRejeitadas;
                cm.Parameters.Add("@vlri", OleDbType.VarChar, 20).Value = Consulta.VlrTotalInf;
                cm.Parameters.Add("@vlrf", OleDbType.VarChar, 20).Value = Consulta.VlrTotalReg;

                cm.ExecuteNonQuery();
            }
            finally
            {
                oconexao.Close();
            }
        }

        /// <summary>
        /// Returns the results for one CNPJ whose data lies between dt0 and dt1, both ends
        /// included, and whose linked nfp row has tipoarq 'ECF'. The bounds compare full date-time
        /// values, so a dt1 at midnight excludes later rows on that same day.
        /// </summary>
        public Dictionary<int, consulta> ListaPorPeriodo(DateTime dt0, DateTime dt1, string cnpjt)
        {
            Dictionary<int, consulta> cons = new Dictionary<int, consulta>();
            
            consulta con = null;
        
            VerificarConexao();
            if (oconexao != null)
            {
                try
                {
                    String ss = cseleciona + "where pret.data>=? and pret.data<=? and pret.cnpj=? and pret.id=nfp.id and nfp.tipoarq='ECF'";
                    OleDbCommand cm = new OleDbCommand(ss, oconexao);

                    cm.Parameters.Add("@dt_0", OleDbType.Date).Value = dt0;
                    cm.Parameters.Add("@dt_1", OleDbType.Date).Value = dt1;
                    cm.Parameters.Add("@cgc", OleDbType.VarChar,14).Value = cnpjt;

                    OleDbDataReader rs = cm.ExecuteReader();
                    if (rs.HasRows == true)
                    {
                        // Keys and Id are the 1-based read position, not the stored pret.id. Three
                        // rows give keys 1, 2 and 3, so keys never collide in the dictionary.
                        int n = 1;
                        while (rs.Read())
                        {
                            con = new consulta();
                            con.Id = n;
                            con.Protocolo = rs["protocolo"].ToString().Trim();
                            con.Status = rs["status"].ToString().Trim();
                            con.Alertas = rs["alerta"].ToString().Trim();
                            con.CNPJ = rs["cnpj"].ToString().Trim();
                            con.NomeEmpresa = rs["empresa"].ToString().Trim();
                            con.Responsavel = rs["responsa"].ToString().Trim();
                            con.TipoProc = rs["processa"].ToString().Trim();
                            con.NomeArquivo = rs["arquivo"].ToString().Trim();
                            con.Tamanho = rs["tamanho"].ToString().Trim();
                            con.Hash = rs["hash"].ToString().Trim();
                            con.Observacao = rs["observ"].ToString().Trim();
                            con.DataRec = rs["datarec"].ToString().Trim();
                            con.DataPro = rs["datapro"].ToString().Trim();
                            con.Tempo = rs["tempo"].ToString().Trim();
                            con.DataRef = rs["dataref"].ToString().Trim();
                            con.CFSProc = rs["cfs"].ToString().Trim();
                            // A DBNull in valor or erro makes Convert throw InvalidCastException,
                            // while every null text column becomes an empty string.
                            con.Valor = Convert.ToDouble(rs["valor"]);
                            con.Problemas = rs["problema"].ToString().Trim();
                            con.NrAlertas = Convert.ToInt32(rs["erro"]);
                            con.DataIni = rs["dataini"].ToString().Trim();
                            con.DataFin = rs["datafin"].ToString().Trim();
                            con.NfsEnviadas = rs["nfsenv"].ToString().Trim();
                            con.NfsProcessa = rs["nfsproc"].ToString().Trim();
                            con.NfsRejeitadas = rs["nfsrej"].ToString().Trim();
                            con.VlrTotalInf = rs["valori"].ToString().Trim();
                            con.VlrTotalReg = rs["valorr"].ToString().Trim();
                            // n is increased only after the Add, which keeps con.Id equal to its
                            // key.
                            cons.Add(con.Id, con);
                            n++;
                        }
                        rs.Close();
                    }
                }
                finally
                {
                    oconexao.Close();
                }
            }

            return cons;
        }

        /// <summary>
        /// Returns the same result shape as ListaPorPeriodo, but filters by nfp.tipoarq equal to
        /// cTipo and nfp.id_emp 0 instead of by CNPJ. It therefore returns the results of every
        /// CNPJ in the range for that type.
        /// </summary>
        public Dictionary<int, consulta> ListaPorPeriodoMod1(DateTime dt0, DateTime dt1, string cTipo)
        {
            Dictionary<int, consulta> cons = new Dictionary<int, consulta>();

            consulta con = null;

            VerificarConexao();
            if (oconexao != null)
            {
                try
                {
                    String ss = cseleciona + "where pret.data>=? and pret.data<=? and pret.id=nfp.id and nfp.id_emp=0 and nfp.tipoarq=?";
                    OleDbCommand cm = new OleDbCommand(ss, oconexao);

                    cm.Parameters.Add("@dt_0", OleDbType.Date).Value = dt0;
                    cm.Parameters.Add("@dt_1", OleDbType.Date).Value = dt1;
                    // The order dt0, dt1, cTipo matches the three ? marks, and OleDb ignores the
                    // parameter name.
                    cm.Parameters.Add("tp", OleDbType.VarChar).Value = cTipo;

                    OleDbDataReader rs = cm.ExecuteReader();
                    if (rs.HasRows == true)
                    {
                        int n = 1;
                        while (rs.Read())
                        {
                            // This mapping repeats ListaPorPeriodo's field for field, so a column
                            // change must be made in both loops and in cseleciona.
                            con = new consulta();
                            con.Id = n;
                            con.Protocolo = rs["protocolo"].ToString().Trim();
                            con.Status = rs["status"].ToString().Trim();
                            con.Alertas = rs["alerta"].ToString().Trim();
                            con.CNPJ = rs["cnpj"].ToString().Trim();
                            con.NomeEmpresa = rs["empresa"].ToString().Trim();
                            con.Responsavel = rs["responsa"].ToString().Trim();
                            con.TipoProc = rs["processa"].ToString().Trim();
                            con.NomeArquivo = rs["arquivo"].ToString().Trim();
                            con.Tamanho = rs["tamanho"].ToString().Trim();
                            con.Hash = rs["hash"].ToString().Trim();
                            con.Observacao = rs["observ"].ToString().Trim();
                            con.DataRec = rs["datarec"].ToString().Trim();
                            con.DataPro = rs["datapro"].ToString().Trim();
                            con.Tempo = rs["tempo"].ToString().Trim();
                            con.DataRef = rs["dataref"].ToString().Trim();
                            con.CFSProc = rs["cfs"].ToString().Trim();
                            con.Valor = Convert.ToDouble(rs["valor"]);
                            con.Problemas = rs["problema"].ToString().Trim();
                            con.NrAlertas = Convert.ToInt32(rs["erro"]);
                            con.DataIni = rs["dataini"].ToString().Trim();
                            con.DataFin = rs["datafin"].ToString().Trim();
                            con.NfsEnviadas = rs["nfsenv"].ToString().Trim();
                            con.NfsProcessa = rs["nfsproc"].ToString().Trim();
                            con.NfsRejeitadas = rs["nfsrej"].ToString().Trim();
                            con.VlrTotalInf = rs["valori"].ToString().Trim();
                            con.VlrTotalReg = rs["valorr"].ToString().Trim();
                            cons.Add(con.Id, con);
                            n++;
                        }
                        rs.Close();
                    }
                }
                finally
                {
                    oconexao.Close();
                }
            }
            // Returns an empty dictionary when the connection failed or nothing matched.
            return cons;
        }

    }
}
