/*
 * Stores a release record in a local OleDb database and on a remote Postgres server, and checks a
 * licence flag on that server. Salvar keeps the record in a field and then writes it locally and
 * remotely in that order, so both inserts see the same data. Every local operation opens its own
 * connection first and skips its work when that fails, since the connection field is then null.
 * Remote calls open a new Postgres connection each time and report a failed open with a message
 * box.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Npgsql;
using NpgsqlTypes;
namespace nfp
{
	public class liberadb
	{
		private void VerificarConexao()
		{
			// A new connection replaces the previous one on each call. A failed open leaves the
			// field null, and that null is the signal every caller tests.
			this.oconexao=new System.Data.OleDb.OleDbConnection(conexao.StringConexao);
			try
			{
				this.oconexao.Open();
			}
			catch
			{
				this.oconexao=null;
				MessageBox.Show(conexao.StringConexao+"\nConexao local com problema","Welnozo",System.Windows.Forms.MessageBoxButtons.OK);
			}

		}
		public void Salvar(libera lib)
		{
			// The record must be stored before the two inserts run, because both read their values
			// from this field.
			this.Libera=lib;
			this.Incluir();
			this.GravarServidorWelnozo();
		}
		public void Incluir()
		{
			this.VerificarConexao();
			if(this.oconexao!=null)
			{
				string sql="insert into libera (codigo,nome) values (?,?)";
				System.Data.OleDb.OleDbCommand comando=new System.Data.OleDb.OleDbCommand(sql,this.oconexao);
				comando.Parameters.Add("@cod",System.Data.OleDb.OleDbType.VarChar,14).Value=this.Libera.Codigo;
				comando.Parameters.Add("@nom",System.Data.OleDb.OleDbType.VarChar,50).Value=this.Libera.Nome;
				comando.ExecuteNonQuery();
				this.oconexao.Close();

			}
		}
		public void  AlterarEstruturaNFP()
		{
			this.VerificarConexao();
			if(this.oconexao!=null)
			{
				// Adds four columns in one statement. Any error it raises is discarded, and the
				// connection is still closed afterwards.
				string sql="alter table NFP \r\n\t\t\t\t\tadd column usuario c(50)\r\n\t\t\t\t\tadd column senha c(50)\r\n                    add column catego i\r\n                    add column cnpj c(14)\r\n\t\t\t\t\t";
				System.Data.OleDb.OleDbCommand comando=new System.Data.OleDb.OleDbCommand(sql,this.oconexao);
				try
				{
					comando.ExecuteNonQuery();
				}
				catch
				{

				}
				this.oconexao.Close();

			}
		}
		public libera TrazerLiberacao()
		{
			// Stays null when the local connection fails or the table has no rows.
			libera liberacao=null;
			this.VerificarConexao();
			if(this.oconexao!=null)
			{
				string sql="select libera.codigo from libera";
				System.Data.OleDb.OleDbCommand comando=new System.Data.OleDb.OleDbCommand(sql,this.oconexao);
				System.Data.OleDb.OleDbDataReader leitor=comando.ExecuteReader();
				if(leitor.HasRows)
				{
					liberacao=new libera();
					// Only the first row's code is read; any further rows are ignored, and the
					// name column is never loaded.
					leitor.Read();
					liberacao.Codigo=leitor["codigo"].ToString().Trim();
					leitor.Close();
				}
				this.oconexao.Close();
			}
			return liberacao;
		}
		public void GravarServidorWelnozo()
		{
			PostgresConnection ncn =new PostgresConnection();  //nova conexao
			NpgsqlConnection MyConnection =ncn.FazerConexao();
			try
			{
				MyConnection.Open();			 
			}
			catch
			{
				MessageBox.Show("Conexao com o servidor falhou","Welnozo",System.Windows.Forms.MessageBoxButtons.OK);
				// Leaves without inserting, so after a failed open the record exists only in the
				// local table.
				return;
			}
			NpgsqlCommand MyCommand=new NpgsqlCommand("insert into libera(codigo,nome,liberar) values (:cod,:nom,:lib)",MyConnection);
			MyCommand.Parameters.Add(new NpgsqlParameter ("cod",NpgsqlDbType.Varchar)).Value=this.Libera.Codigo;
			MyCommand.Parameters.Add(new NpgsqlParameter ("nom",NpgsqlDbType.Varchar)).Value=this.Libera.Nome;
			// Every record written here is flagged as released.
			MyCommand.Parameters.Add(new NpgsqlParameter ("lib",NpgsqlDbType.Boolean)).Value=true;	
			MyCommand.ExecuteNonQuery();
			MyConnection.Close();

		}
		public bool TrazerLicensa (string codigo)
		{
			PostgresConnection ncn =new PostgresConnection();  //nova conexao
			NpgsqlConnection MyConnection =ncn.FazerConexao();
			try
			{
				MyConnection.Open();			 
			}
			catch
			{
				MessageBox.Show("Conexao com o servidor falhou..........","Welnozo",System.Windows.Forms.MessageBoxButtons.OK);
				// An unreachable server grants the licence rather than refusing it.
				return true;//libera neste caso
			}			 
			NpgsqlCommand MyCommand=new NpgsqlCommand("select libera.liberar from libera where libera.codigo=:cod",MyConnection);
			MyCommand.Parameters.Add(new NpgsqlParameter ("cod",NpgsqlDbType.Varchar)).Value=codigo;
			object resultado=MyCommand.ExecuteScalar();
			MyConnection.Close();
			// ExecuteScalar gives null when no row matches the code, and that case counts as not
			// licensed. Otherwise the first row's flag is returned.
			if(resultado==null)
			    return false;
			else
                return (bool)resultado;
		}

		/// <summary>
		/// Holds the record passed to Salvar. It stays null until Salvar runs, so the insert
		/// methods depend on Salvar being called first.
		/// </summary>
		private libera Libera=null;
		private System.Data.OleDb.OleDbConnection oconexao=null;
		public liberadb()
		{

		}
	}
}
