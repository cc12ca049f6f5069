/*
 * Reads and writes rows of the nfp table through OleDb, with a short-lived connection for each
 * call. Every public path first calls VerificarConexao, which stores a newly opened connection in
 * the oconexao field or leaves it null after showing a message. Each method does nothing, or
 * returns an empty list, when that field is null. Salvar must copy its argument into the arquivo
 * field before Incluir runs. Rows are inserted with recebi 0, and RetornaArquivo,
 * RetornaArquivoMod1 and RetornaArquivoMod2 list them only while recebi is still 0; they drop out
 * once Atualizar sets it to 1.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel;

namespace nfp
{
    public class arquivodb
    {
        /// <summary>
        /// Set only by Salvar and kept as a reference to the caller's object, so the id that
        /// Incluir assigns is visible to the caller afterwards.
        /// </summary>
        private Arquivos arquivo = null;

        private OleDbConnection oconexao = null;

        //Verificar conexao
        private void VerificarConexao()
        {
            // A new connection is built on every call. A failed Open leaves the field null and the
            // exception is not rethrown, so callers test for null rather than catching.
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
        /// Sets recebi to 1 for the row whose id equals arq.Id, the only member it reads. The row
        /// then no longer matches the recebi = 0 filter of the listing methods.
        /// </summary>
        public void Atualizar(Arquivos arq)
        {
            VerificarConexao();
            if (oconexao != null)
            {
                String ss = "update nfp set recebi=? where nfp.id=?";
                // OleDb binds the ? marks by position, not by parameter name, so the Add calls
                // must stay in the same order as the query.
                OleDbCommand cm = new OleDbCommand(ss, oconexao);
                cm.Parameters.Add("@rece", OleDbType.Numeric, 1).Value = 1;
                cm.Parameters.Add("@idt", OleDbType.Numeric, 8).Value = arq.Id;
                cm.ExecuteNonQuery();
                oconexao.Close();
            }
        }

        /// <summary>
        /// Lists company idemp's unreceived rows whose codigo is above 0, copying only six of the
        /// selected columns. It returns an empty list when nothing matches or the open failed.
        /// </summary>
        public BindingList<Arquivos> RetornaArquivo(int idemp)
        {
            BindingList<Arquivos> arqs = new BindingList<Arquivos>();
            Arquivos arq = null;
            // Item is the 1-based read position, not a stored value: three matching rows get Item
            // 1, 2 and 3.
            int n = 1;

            VerificarConexao();
            if (oconexao != null)
            {
                String ss = "select id,id_emp,tipoarq,arquivo,processo,problema,data,datahora,lote,codigo,descricao from nfp where nfp.id_emp=? and nfp.recebi=? and nfp.codigo>?";
                OleDbCommand cm = new OleDbCommand(ss, oconexao);
                cm.Parameters.Add("@ide", OleDbType.Numeric, 4).Value = idemp;
                cm.Parameters.Add("@rece", OleDbType.Numeric, 1).Value = 0;
                cm.Parameters.Add("@codi", OleDbType.Numeric, 5).Value = 0;
                OleDbDataReader rs = cm.ExecuteReader();
                if (rs.HasRows == true)
                {
                    while (rs.Read())
                    {
                        arq = new Arquivos();
                        arq.Item = n;
                        // Convert.ToInt32 throws on a DBNull id or id_emp, while ToString on a
                        // DBNull text column gives an empty string.
                        arq.Id = Convert.ToInt32(rs["id"]);
                        arq.IdEmp = Convert.ToInt32(rs["id_emp"]);
                        arq.NomeArquivo = rs["arquivo"].ToString().Trim();
                        arq.TipoArq = rs["tipoarq"].ToString().Trim();
                        arq.NumeroLote = rs["lote"].ToString().Trim();
                        arq.Problemas = rs["problema"].ToString().Trim();

                        n++;
                        arqs.Add(arq);
                    }
                    rs.Close();
                }
                oconexao.Close();
            }
            return arqs;
        }

        /// <summary>
        /// Does the same as RetornaArquivo and also fills user, password, category and CNPJ, but
        /// for all companies. It reads unreceived rows whose tipoarq is exactly 'MOD 1', with no
        /// codigo filter. The finally closes the connection even if a row fails to convert.
        /// </summary>
        public BindingList<Arquivos> RetornaArquivoMod1()
        {
            BindingList<Arquivos> arqs = new BindingList<Arquivos>();
            Arquivos arq = null;
            int n = 1;

            VerificarConexao();
            if (oconexao != null)
            {
                try
                {
                    String ss = "select id,id_emp,tipoarq,arquivo,processo,problema,data,datahora,lote,codigo,descricao,usuario,senha,catego,cnpj from nfp where nfp.tipoarq='MOD 1' and nfp.recebi=?";
                    OleDbCommand cm = new OleDbCommand(ss, oconexao);
                    cm.Parameters.Add("@rece", OleDbType.Numeric, 1).Value = 0;
                    OleDbDataReader rs = cm.ExecuteReader();
                    if (rs.HasRows == true)
                    {
                        while (rs.Read())
                        {
                            arq = new Arquivos();
                            arq.Item = n;
                            arq.Id = Convert.ToInt32(rs["id"]);
                            arq.IdEmp = Convert.ToInt32(rs["id_emp"]);
                            arq.NomeArquivo = rs["arquivo"].ToString().Trim();
                            arq.TipoArq = rs["tipoarq"].ToString().Trim();
                            arq.NumeroLote = rs["lote"].ToString().Trim();
                            arq.Problemas = rs["problema"].ToString().Trim();
                            arq.Usuario = rs["usuario"].ToString().Trim();
                            arq.Senha = rs["senha"].ToString().Trim();
                            // A DBNull catego throws here. CNPJ, unlike the other text fields, is
                            // not trimmed.
                            arq.Categoria = Convert.ToInt32(rs["catego"]);
                            arq.CNPJ = rs["cnpj"].ToString();

                            n++;
                            arqs.Add(arq);
                        }
                        rs.Close();
                    }
                }
                finally
                {
                    oconexao.Close();
                }
            }
            return arqs;
        }

        /// <summary>
        /// Same as RetornaArquivoMod1 but with the literal 'MOD 2', so a change to the mapping must
        /// be made in both.
        /// </summary>
        public BindingList<Arquivos> RetornaArquivoMod2()
        {
            BindingList<Arquivos> arqs = new BindingList<Arquivos>();
            Arquivos arq = null;
            int n = 1;

            VerificarConexao();
            if (oconexao != null)
            {
                try
                {
                    String ss = "select id,id_emp,tipoarq,arquivo,processo,problema,data,datahora,lote,codigo,descricao,usuario,senha,catego,cnpj from nfp where nfp.tipoarq='MOD 2' and nfp.recebi=?";
                    OleDbCommand cm = new OleDbCommand(ss, oconexao);
                    cm.Parameters.Add("@rece", OleDbType.Numeric, 1).Value = 0;
                    OleDbDataReader rs = cm.ExecuteReader();
                    if (rs.HasRows == true)
                    {
                        while (rs.Read())
                        {
                            arq = new Arquivos();
                            arq.Item = n;
                            arq.Id = Convert.ToInt32(rs["id"]);
                            arq.IdEmp = Convert.ToInt32(rs["id_emp"]);
                            arq.NomeArquivo = rs["arquivo"].ToString().Trim();
                            arq.TipoArq = rs["tipoarq"].ToString().Trim();
                            arq.NumeroLote = rs["lote"].ToString().Trim();
                            arq.Problemas = rs["problema"].ToString().Trim();
                            arq.Usuario = rs["usuario"].ToString().Trim();
                            arq.Senha = rs["senha"].ToString().Trim();
                            arq.Categoria = Convert.ToInt32(rs["catego"]);
                            arq.CNPJ = rs["cnpj"].ToString();
                            n++;
                            arqs.Add(arq);
                        }
                        rs.Close();
                    }
                }
                finally
                {
                    oconexao.Close();
                }
            }
            return arqs;
        }

        /// <summary>
        /// When the connection cannot be opened, nothing is inserted and Arq.Id keeps its old
        /// value.
        /// </summary>
        public void Salvar(Arquivos Arq)
        {
            arquivo = Arq;
            Incluir();
        }

        //Salvar
        private void Incluir()
        {
            VerificarConexao();
            if (oconexao == null) return;

            try
            {
                // The new id is the largest id in use plus 1 (1 for an empty table), so an id is not
                // handed out again after rows were deleted.
                OleDbCommand cm1 = new OleDbCommand("select max(id) from nfp", oconexao);
                object maior = cm1.ExecuteScalar();
                // max(id) yields DBNull on an empty table, hence the test. With ids 3 and 17
                // stored, the new id is 18.
                arquivo.Id = (Convert.IsDBNull(maior) ? 0 : Convert.ToInt32(maior)) + 1;

                // The data column gets today's date at midnight, while datahora gets the record's
                // DataHora converted to text.
                DateTime dt0 = DateTime.Today;

                int nc;
                // An empty or null LoteCodigo stores codigo 0, which RetornaArquivo's codigo > 0
                // filter skips, and "42" stores 42. Non-numeric text throws FormatException, so
                // nothing is inserted and the finally closes the connection.
                if (string.IsNullOrEmpty(arquivo.LoteCodigo)) nc = 0; else nc = Convert.ToInt32(arquivo.LoteCodigo);

                String ss = "insert into nfp (id,id_emp,arquivo,processo,problema,data,datahora,lote,codigo,descricao,chave,tipoarq,recebi,usuario,senha,catego,cnpj) " +
                    "values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                cm1 = new OleDbCommand(ss, oconexao);

                // The seventeen values must follow the column list in order. The processo column
                // takes the ToString text of TipoProc.
                cm1.Parameters.Add("@tnid", OleDbType.Numeric, 8).Value = arquivo.Id;
                cm1.Parameters.Add("@tnidemp", OleDbType.Numeric, 4).Value = arquivo.IdEmp;
                cm1.Parameters.Add("@carq", OleDbType.VarChar, 100).Value = arquivo.NomeArquivo;
                cm1.Parameters.Add("@proc", OleDbType.VarChar, 30).Value = arquivo.TipoProc.ToString();
                cm1.Parameters.Add("@prob", OleDbType.VarChar, 100).Value = arquivo.ArquivoComProblema;
                cm1.Parameters.Add("@dat", OleDbType.Date).Value = dt0;
                cm1.Parameters.Add("@dh", OleDbType.VarChar, 20).Value = arquivo.DataHora.ToString();
                cm1.Parameters.Add("@lot", OleDbType.VarChar, 30).Value = arquivo.NumeroLote.Trim();
                cm1.Parameters.Add("@cod", OleDbType.Numeric, 5).Value = nc;
                cm1.Parameters.Add("@desc", OleDbType.VarChar, 100).Value = arquivo.LoteDescricao;
                cm1.Parameters.Add("@chv", OleDbType.VarChar, 100).Value = arquivo.Chave;
                cm1.Parameters.Add("@taqr", OleDbType.VarChar, 10).Value = arquivo.TipoArq;
                // New rows start unreceived, so they appear in the listing methods until Atualizar
                // marks them.
                cm1.Parameters.Add("@rece", OleDbType.Numeric, 1).Value = 0;
                cm1.Parameters.Add("@usua", OleDbType.VarChar, 50).Value = arquivo.Usuario;
                cm1.Parameters.Add("@senh", OleDbType.VarChar, 50).Value = arquivo.Senha;
                cm1.Parameters.Add("@cate", OleDbType.Integer).Value = arquivo.Categoria;
                cm1.Parameters.Add("@cgc", OleDbType.VarChar, 14).Value = arquivo.CNPJ;

                cm1.ExecuteNonQuery();
            }
            finally
            {
                oconexao.Close();
            }
        }

        //Excluir
        public void Excluir(int ident)
        {
            // Deletes every row whose id_emp equals ident, removing all of that company's records
            // at once rather than one row by id. It returns silently if the open failed.
            VerificarConexao();
            if (oconexao == null) return;

            String ss = "delete from nfp where id_emp=?";
            OleDbCommand cm1 = new OleDbCommand(ss, oconexao);
            cm1.Parameters.Add("@ide", OleDbType.Numeric, 4).Value = ident;

            cm1.ExecuteNonQuery();
            oconexao.Close();
        }


    }
}
