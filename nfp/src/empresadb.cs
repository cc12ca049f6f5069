/*
 * Reads and writes rows of the ENTIDADE table over OleDb, and defines consulta, a plain holder of
 * string, int and double fields. Each public method first calls VerificarConexao, which opens a
 * new connection into oconexao or sets it to null. When the connection is null, each method
 * returns a default result: an empty entidades, an empty list, 0, or nothing at all. Salvar puts
 * its argument into the Entidade field, which Incluir, Atualizar and GetParametros read, so those
 * private methods only work after Salvar has set it.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace nfp
{
    public class empresadb
    {
        /// <summary>
        /// Entity being saved. Salvar sets it and it keeps the last value passed; since it is
        /// declared with a null initializer, it refers to the caller's object, so changes here are
        /// seen by the caller.
        /// </summary>
        private entidades Entidade = null;
        /// <summary>
        /// Replaced on every VerificarConexao call; null means the last Open failed.
        /// </summary>
        private OleDbConnection oconexao = null;

        /// <summary>
        /// Builds a new connection from conexao.StringConexao and opens it. Any exception from Open
        /// is caught: the user sees a message box and oconexao is set to null, which every caller
        /// tests before running SQL.
        /// </summary>
        private void VerificarConexao()
        {
            oconexao = new OleDbConnection(conexao.StringConexao);
            try
            {
                oconexao.Open();
            }
            catch (Exception ex)
            {
                oconexao = null;
                System.Windows.Forms.MessageBox.Show("Conexao com problema");
            }

        }

        /// <summary>
        /// An Id of 0 marks a record not yet stored, so it is inserted; any other Id is updated in
        /// place.
        /// </summary>
        public void Salvar(entidades entidade)
        {
            Entidade = entidade;
            if (entidade.Id == 0)
                Incluir();
            else
                Atualizar();
           
        }

        /// <summary>
        /// The new key is the table's current max(id) plus one. For example, with ids 3 and 7
        /// present the new row gets 8. On an empty table max returns DBNull, so the first id is 1.
        /// The finally closes the connection even when a command throws, and the exception still
        /// reaches the caller.
        /// </summary>
        private void Incluir()
        {
            VerificarConexao();
            if (oconexao == null) return;
            try
            {
                OleDbCommand ocmd = new OleDbCommand("select max(id) from ENTIDADE", oconexao);
                object maior = ocmd.ExecuteScalar();
                int icod = Convert.IsDBNull(maior) ? 0 : Convert.ToInt32(maior);
                // Written before GetParametros runs so that the @id parameter carries the new key;
                // the caller's object also sees the new Id.
                Entidade.Id = icod + 1;
                // OleDb binds ? placeholders by position, not by name, so the parameter order from
                // GetParametros must match the column list in the insert text below.
                ocmd = GetParametros();
                ocmd.Connection = oconexao;
                ocmd.CommandText = "insert into ENTIDADE (id,cnpj,nome,catego,id_senha,codigo,tipo,id_conta) values (?,?,?,?,?,?,?,?)";
                ocmd.ExecuteNonQuery();
            }
            finally
            {
                oconexao.Close();
            }
        }

        /// <summary>
        /// The parameters are added in the same order as the ? placeholders in the SET clause (id,
        /// cnpj, nome, tipo, id_senha, catego, id_conta, codigo). The row to change is chosen by
        /// Entidade.Id written straight into the WHERE text.
        /// </summary>
        private void Atualizar()
        {

            VerificarConexao();
            if (oconexao == null) return;
            OleDbCommand ocmd = new OleDbCommand();
            ocmd.Parameters.Add("@id", OleDbType.Numeric, 4).Value = Entidade.Id;
            ocmd.Parameters.Add("@cnpj", OleDbType.VarChar, 14).Value = Entidade.CNPJ;
            ocmd.Parameters.Add("@nome", OleDbType.VarChar, 50).Value = Entidade.Nome;
            ocmd.Parameters.Add("@tipo", OleDbType.Numeric, 4).Value = Entidade.Tipo;
            ocmd.Parameters.Add("@senh", OleDbType.Numeric, 4).Value = Entidade.IdSenha;
            ocmd.Parameters.Add("@cate", OleDbType.Numeric, 4).Value = Entidade.Categoria;
            ocmd.Parameters.Add("@conta", OleDbType.Numeric, 4).Value = Entidade.IdConta;
            ocmd.Parameters.Add("@codigo", OleDbType.Numeric, 4).Value = Entidade.Codigo;
            string sql = "update ENTIDADE set id =?, cnpj = ?, nome = ?, tipo=?, id_senha=?, catego=?, id_conta=?, codigo=? where id=" + Entidade.Id.ToString();
            ocmd.CommandText = sql;
            ocmd.Connection = oconexao;
            ocmd.ExecuteNonQuery();
            oconexao.Close();

        }

        /// <summary>
        /// Returns a command with only parameters: no text and no connection, which Incluir sets.
        /// The order (id, cnpj, nome, catego, senha, codigo, tipo, conta) matches the insert column
        /// list. The parameter names are not used for binding.
        /// </summary>
        private OleDbCommand GetParametros()
        {
            OleDbCommand ocmd = new OleDbCommand();
            ocmd.Parameters.Add("@id", OleDbType.Numeric,4).Value = Entidade.Id;
            ocmd.Parameters.Add("@cnpj", OleDbType.VarChar, 14).Value = Entidade.CNPJ;
            ocmd.Parameters.Add("@nome", OleDbType.VarChar, 50).Value = Entidade.Nome;
            ocmd.Parameters.Add("@catego", OleDbType.Numeric, 4).Value = Entidade.Categoria;
            ocmd.Parameters.Add("@senha", OleDbType.Numeric, 4).Value = Entidade.IdSenha;
            ocmd.Parameters.Add("@codigo", OleDbType.Numeric, 4).Value = Entidade.Codigo;
            ocmd.Parameters.Add("@tipo", OleDbType.Numeric, 4).Value = Entidade.Tipo;
            ocmd.Parameters.Add("@conta", OleDbType.Numeric, 4).Value = Entidade.IdConta;
            return ocmd;
        }

        /// <summary>
        /// Column list shared by the two single-row lookups; their reading code looks up fields by
        /// these column names.
        /// </summary>
        private string seleciona = "select id,cnpj,nome,catego,id_senha,codigo,tipo,id_conta from ENTIDADE";
        /// <summary>
        /// Returns the row with this id. If no row matches or the connection fails, it returns a
        /// freshly built entidades with no fields set here. Only the first row is read.
        /// </summary>
        public entidades GetEntidadeId(int nid)
        {
            entidades entd = new entidades();
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = seleciona + " where id=" + nid.ToString();
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                OleDbDataReader orst = ocmd.ExecuteReader();
                if (orst.HasRows)
                {
                    orst.Read();
                    entd.Id = Convert.ToInt32(orst["id"]);
                    entd.CNPJ = orst["cnpj"].ToString();
                    entd.Nome = orst["nome"].ToString();
                    // DBNull.ToString() gives an empty string, so this test skips NULL columns.
                    // Convert.ToInt32 would throw on DBNull, and the property keeps its default.
                    if (!String.IsNullOrEmpty(orst["id_senha"].ToString()))
                        entd.IdSenha = Convert.ToInt32(orst["id_senha"]);
                    if (!String.IsNullOrEmpty(orst["catego"].ToString()))
                        entd.Categoria = Convert.ToInt32(orst["catego"]);
                    if (!String.IsNullOrEmpty(orst["id_conta"].ToString()))
                        entd.IdConta = Convert.ToInt32(orst["id_conta"]);
                    if (!String.IsNullOrEmpty(orst["codigo"].ToString()))
                    {
                        entd.Codigo = Convert.ToInt32(orst["codigo"]);
                    }
                    orst.Close();
                }
                oconexao.Close();
            }
                return entd;
        }

        /// <summary>
        /// The filter depends on the arguments. An empty cnpjentidade selects by tipo = itipo.
        /// itipo 1 matches cnpj through a parameter. Any other itipo parses the text as an integer
        /// and matches codigo. For example, ("", 3) gives where tipo=3, and ("42", 2) gives where
        /// codigo=42. A non-numeric text in that last case throws FormatException from
        /// Convert.ToInt32. Only the first returned row is used.
        /// </summary>
        public entidades GetEntidade(string cnpjentidade, int itipo)
        {
            entidades entd = new entidades();
            VerificarConexao();
            if (oconexao != null)
            {
                string sql;
                int k = 0;
                if (String.IsNullOrEmpty(cnpjentidade))
                {
                    sql = seleciona + " where tipo=" + itipo.ToString();
                }
                else
                {
                    if (itipo == 1)
                    {
                        sql = seleciona + " where cnpj=?";
                    }
                    else
                    {
                        k = Convert.ToInt32(cnpjentidade);
                        sql = seleciona + " where codigo=" + k.ToString();
                    }
                }
                
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                // Same condition as the branch that put the ? in sql, so the parameter is present
                // exactly when the text has a placeholder.
                if (!String.IsNullOrEmpty(cnpjentidade) && itipo == 1)
                    ocmd.Parameters.AddWithValue("@cnpj", cnpjentidade);
                OleDbDataReader orst = ocmd.ExecuteReader();
                if (orst.HasRows)
                {
                    orst.Read();
                    entd.Id = Convert.ToInt32(orst["id"]);
                    entd.CNPJ = orst["cnpj"].ToString();
                    entd.Nome = orst["nome"].ToString();
                    if (!String.IsNullOrEmpty(orst["id_senha"].ToString()))
                        entd.IdSenha = Convert.ToInt32(orst["id_senha"]);
                    if (!String.IsNullOrEmpty(orst["catego"].ToString()))
                        entd.Categoria = Convert.ToInt32(orst["catego"]);
                    if (!String.IsNullOrEmpty(orst["id_conta"].ToString()))
                        entd.IdConta = Convert.ToInt32(orst["id_conta"]);
                    if (!String.IsNullOrEmpty(orst["codigo"].ToString()))
                    {
                        entd.Codigo = Convert.ToInt32(orst["codigo"]);
                    }
                    orst.Close();
                }
                oconexao.Close();
            }
                return entd;
        }

        /// <summary>
        /// Returns every row of type ntipo, sorted by nome, with only Id, CNPJ and Nome filled. The
        /// list is empty when there are no rows or no connection.
        /// </summary>
        public System.Collections.Generic.List<entidades> GetEntidades(int ntipo)
        {
            System.Collections.Generic.List<entidades> nfentidades = new System.Collections.Generic.List<entidades>();
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = "select id,cnpj,nome,catego,id_senha,codigo,tipo from ENTIDADE where tipo="+ntipo.ToString()+" order by nome";
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                ocmd.Parameters.Add("@ntp", OleDbType.Numeric, 4).Value = ntipo;
                OleDbDataReader orst = ocmd.ExecuteReader();
                if (orst.HasRows)
                {
                    while (orst.Read())
                    {
                        entidades entd = new entidades();
                        entd.Id = Convert.ToInt32(orst["id"]);
                        entd.CNPJ = orst["cnpj"].ToString();
                        entd.Nome = orst["nome"].ToString();
                        nfentidades.Add(entd);
                    }
                    orst.Close();
                }
                oconexao.Close();
            }
            return nfentidades;
        }

        /// <summary>
        /// Counts the rows of type ntipo. Returns 0 when the connection fails.
        /// </summary>
        public int TotalEntidades(int ntipo)
        {
            int n = 0;
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = "select count(*) from entidade where tipo=" + ntipo.ToString();
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                // count(*) always returns one row, so ExecuteScalar yields a number even when no
                // row matches.
                n = Convert.ToInt32(ocmd.ExecuteScalar());
                oconexao.Close();
            }
            return n;
        }

        /// <summary>
        /// Deletes by id. Nothing changes if no row has that id. If the connection fails, the only
        /// sign is the message box from VerificarConexao.
        /// </summary>
        public void Excluir(int ident)
        {
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = "delete from entidade where id=" + ident.ToString();
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                ocmd.ExecuteNonQuery();
                oconexao.Close();
            }
        }

    }

    /// <summary>
    /// Holds data fields only. Every string starts as "" rather than null, Valor starts at 0.0, and
    /// Id and NrAlertas start at 0.
    /// </summary>
    public class consulta
    {
        #region propriedades
        private int id = 0;
        public int Id { get { return id; } set { id = value; } }

        private string protocolo = "";
        public string Protocolo { get { return protocolo; } set { protocolo = value; } }

        private string status = "";
        public string Status { get { return status; } set { status = value; } }

        private string alertas = "";
        public string Alertas { get { return alertas; } set { alertas = value; } }
        private int nralertas = 0;
        public int NrAlertas { get { return nralertas; } set { nralertas = value; } }
        private string cnpjempresa = "";
        public string CNPJ { get { return cnpjempresa; } set { cnpjempresa = value; } }
        private string nomeempresa = "";
        public string NomeEmpresa { get { return nomeempresa; } set { nomeempresa = value; } }
        private string responsavel = "";
        public string Responsavel { get { return responsavel; } set { responsavel = value; } }
        private string tipoproc = "";
        public string TipoProc { get { return tipoproc; } set { tipoproc = value; } }
        private string nomearquivo = "";
        public string NomeArquivo { get { return nomearquivo; } set { nomearquivo = value; } }
        private string tamanho = "";
        public string Tamanho { get { return tamanho; } set { tamanho = value; } }
        private string hash = "";
        public string Hash { get { return hash; } set { hash = value; } }
        private string observacao = "";
        public string Observacao { get { return observacao; } set { observacao = value; } }
        private string datarec = "";
        public string DataRec { get { return datarec; } set { datarec = value; } }
        private string datapro = "";
        public string DataPro { get { return datapro; } set { datapro = value; } }
        private string tempo = "";
        public string Tempo { get { return tempo; } set { tempo = value; } }
        private string dataref = "";
        public string DataRef { get { return dataref; } set { dataref = value; } }
        private string cfsproc = "";
        public string CFSProc { get { return cfsproc; } set { cfsproc = value; } }
        private double valor = 0.0;
        public double Valor { get { return valor; } set { valor = value; } }
        private string problemas = "";
        public string Problemas { get { return problemas; } set { problemas = value; } }
        /// <summary>
        /// Parses DataRec with Convert.ToDateTime under the current culture. An empty or
        /// unparseable string falls back to DateTime.Now, so the getter does not throw and its
        /// value can differ between calls. If DataRec was set to null, Convert.ToDateTime returns
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime Data
        {
            get
            {
                try
                {
                  
                    return Convert.ToDateTime(datarec);
                }
                catch
                {
                    return DateTime.Now;
                }

            }
        }

        private string dataini = "";
        public string DataIni { get { return dataini; } set { dataini = value; } }

        private string datafin = "";

        public string DataFin { get { return datafin; } set { datafin = value; } }

        private string nfsenviadas = "";

        public string NfsEnviadas { get { return nfsenviadas; } set { nfsenviadas = value; } }

        private string nfsprocessa = "";

        public string NfsProcessa { get { return nfsprocessa; } set { nfsprocessa = value; } }

        private string nfsrejeitadas = "";

        public string NfsRejeitadas { get { return nfsrejeitadas; } set { nfsrejeitadas = value; } }

        private string vlrtotalinf = "";
        public string VlrTotalInf { get { return vlrtotalinf ; } set { vlrtotalinf = value; } }

        private string vlrtotalreg = "";

        public string VlrTotalReg { get { return vlrtotalreg; } set { vlrtotalreg = value; } }
        #endregion
    }
}
