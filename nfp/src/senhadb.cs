/*
 * Stores user name and password pairs in the senha table over OleDb, and defines senha, the record
 * that carries them. Each public method opens a new connection through VerificarConexao, which
 * shows a message and leaves oconexao null on failure. Salvar sends records whose Id is 0 to
 * Incluir, which assigns max(id)+1. The lookups return null when no row matches or the connection
 * fails.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace nfp
{
    public class senhadb
    {
        private OleDbConnection oconexao = null;
        /// <summary>
        /// Opens a new connection on each call. On failure it sets oconexao to null after showing a
        /// message box, and callers test for null before running SQL.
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

        public void Salvar(senha Senha)
        {
            if (Senha.Id == 0)
                Incluir(Senha);
            else
                Atualizar(Senha);
        }

        /// <summary>
        /// With ids 1 and 4 present, the new row gets id 5; an empty table gives 1. The new id is
        /// written back into the Senha argument. The finally closes the connection even if the
        /// insert throws.
        /// </summary>
        private void Incluir(senha Senha)
        {
            VerificarConexao();
            if (oconexao == null) return;
            try
            {
                OleDbCommand ocmd = new OleDbCommand("select max(id) from senha", oconexao);
                object maior = ocmd.ExecuteScalar();
                int icod = Convert.IsDBNull(maior) ? 0 : Convert.ToInt32(maior);
                Senha.Id = icod + 1;
                ocmd = new OleDbCommand("insert into senha (id,usuario,senha) values (?,?,?)", oconexao);
                // OleDb binds by position, so these must stay in the order id, usuario, senha of
                // the column list.
                ocmd.Parameters.Add("@id", OleDbType.Numeric, 4).Value = Senha.Id;
                ocmd.Parameters.Add("@usu", OleDbType.VarChar, 30).Value = Senha.Usuario;
                ocmd.Parameters.Add("@sen", OleDbType.VarChar, 30).Value = Senha.SenhaUsuario;
                ocmd.ExecuteNonQuery();
            }
            finally
            {
                oconexao.Close();
            }

        }

        private void Atualizar(senha Senha)
        {


        }

        /// <summary>
        /// Returns the first row whose user and password both match, or null. The ?? replaces a
        /// null argument with an empty string, so each parameter value is always a string.
        /// </summary>
        public senha TrazerSenha(string usuario, string csenha)
        {
            senha entd = null;
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = "select id,usuario,senha from senha where usuario=? AND senha=?";
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                ocmd.Parameters.AddWithValue("@usu", usuario ?? "");
                ocmd.Parameters.AddWithValue("@sen", csenha ?? "");
                OleDbDataReader orst = ocmd.ExecuteReader();
                if (orst.HasRows)
                {
                    orst.Read();
                    entd = new senha();
                    entd.Id = Convert.ToInt32(orst["id"]);
                    entd.Usuario = orst["usuario"].ToString();
                    entd.SenhaUsuario = orst["senha"].ToString();
                    orst.Close();
                }
                oconexao.Close();
            }
            return entd;
        }

        /// <summary>
        /// Looks up by id. Returns null when no row matches or there is no connection.
        /// </summary>
        public senha TrazerSenhaId(int nid)
        {
            senha entd = null;
            VerificarConexao();
            if (oconexao != null)
            {
                string sql = "select id,usuario,senha from senha where id=" + nid.ToString();
                OleDbCommand ocmd = new OleDbCommand(sql, oconexao);
                OleDbDataReader orst = ocmd.ExecuteReader();
                if (orst.HasRows)
                {
                    orst.Read();
                    entd = new senha();
                    entd.Id = Convert.ToInt32(orst["id"]);
                    entd.Usuario = orst["usuario"].ToString();
                    entd.SenhaUsuario = orst["senha"].ToString();
                    orst.Close();
                }
                oconexao.Close();
            }
            return entd;
        }



    }

    /// <summary>
    /// Holds one senha row. Both strings start as "" and Id starts at 0, which Salvar treats as a
    /// new record.
    /// </summary>
    public class senha
    {
        private int id = 0;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string usuario="";

        public string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        private string senhausuario="";

        public string SenhaUsuario
        {
            get { return senhausuario; }
            set { senhausuario = value; }
        }
    }
}
