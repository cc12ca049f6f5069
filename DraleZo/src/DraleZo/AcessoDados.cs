using System;
using System.Collections;
using System.Data;
using Npgsql;
namespace DraleZo
{
	/// <summary>
	/// Classe de acesso aos dados.
	/// </summary>
	public class AcessoDados
	{
		public string sTableName = "";
		public string sFields = "*";
		public System.Collections.ArrayList cReqFields = new ArrayList(0);
		public AcessoDados()
		{
		}

		/// <summary>
		/// Fills a DataSet with every row of sTableName, holding only the columns in sFields; the
		/// table inside the DataSet takes the name sTableName.
		/// </summary>
		public virtual DataSet GetData()
		{
			//Retorna um dataset com os dados da tabela
			DataSet dsDados = new DataSet();
			//Abrir conexao com o banco de dados.
			NpgsqlConnection cnPostgreSQL = new NpgsqlConnection(StringConexao.stringConexao);
            // An empty table name returns an empty DataSet and runs no query.
            if (sTableName == "") return dsDados;
			// sFields and sTableName are joined straight into the SQL text, so they must hold
			// valid column and table names.
			NpgsqlDataAdapter daPostgreSQL = new NpgsqlDataAdapter("SELECT " + sFields + " FROM " + sTableName,cnPostgreSQL);
			// Fill opens the closed connection itself and closes it again, so no Open call comes
			// before it.
			daPostgreSQL.Fill(dsDados,sTableName);
			cnPostgreSQL.Close();   // fechar a conexao

			return dsDados;
		}

		/// <summary>
		/// Same query as GetData, but it fills a bare DataTable with no table name set.
		/// </summary>
		public virtual DataTable GetDataD()
		{
			
			//Retorna um dataset com os dados da tabela
			DataTable dsDados = new DataTable();
			//Abrir conexao com o banco de dados.
			NpgsqlConnection cnPostgreSQL = new NpgsqlConnection(StringConexao.stringConexao);
            if (sTableName == "") return dsDados;
			NpgsqlDataAdapter daPostgreSQL = new NpgsqlDataAdapter("SELECT " + sFields + " FROM " + sTableName,cnPostgreSQL);
			daPostgreSQL.Fill(dsDados);
			cnPostgreSQL.Close();   // fechar a conexao

			return dsDados;

		}

		/// <summary>
		/// Lists the cities of state tnIdEst, one row per link in estados_cidades; the LEFT JOIN
		/// leaves nome null when a link has no matching city.
		/// </summary>
		public virtual DataTable GetCidades (int tnIdEst)
		{
			
			//Retorna um dataset com os dados da tabela
			System.Text.StringBuilder cSql = new System.Text.StringBuilder();
			cSql.Append("select estcid.id_est,estcid.id_cid as id_cid ,cid.nome ");
			cSql.Append("from cadastros_ceps.estados_cidades estcid ");
			cSql.Append("LEFT JOIN cadastros_ceps.cidades cid on estcid.id_cid=cid.id ");
			cSql.Append("where estcid.id_est=@nid");

			DataTable dsDados = new DataTable();
			//Abrir conexao com o banco de dados.
			NpgsqlConnection cnPostgreSQL = new NpgsqlConnection(StringConexao.stringConexao);
				NpgsqlCommand objSQLCommand = new NpgsqlCommand(cSql.ToString(), cnPostgreSQL);
				NpgsqlParameter objSqlPrm;
				// The name "nid" must match @nid in the query text, and the value is bound by
				// position 0.
				objSqlPrm = new NpgsqlParameter("nid", DbType.Int32);
				objSQLCommand.Parameters.Add(objSqlPrm);
				objSQLCommand.Parameters[0].Value = tnIdEst;
				NpgsqlDataAdapter daPostgreSQL = new NpgsqlDataAdapter(objSQLCommand);
				daPostgreSQL.Fill(dsDados);
				cnPostgreSQL.Close();   // fechar a conexao

			return dsDados;
		}


		/// <summary>
		/// The caller passes the whole query, which must use tnIdEst, tnIdCid and ctxtend, the
		/// names bound below.
		/// </summary>
		public virtual DataTable getEnderecos (int tnIdEst, int tnIdCid, string txtNome,  string sql)  
		{
			
			//Retorna um dataset com os dados da tabela

			DataTable dsDados = new DataTable();
			//Abrir conexao com o banco de dados.
			NpgsqlConnection cnPostgreSQL = new NpgsqlConnection(StringConexao.stringConexao);

			NpgsqlCommand objSQLCommand = new NpgsqlCommand(sql, cnPostgreSQL);
				objSQLCommand.Parameters.Add(new NpgsqlParameter("tnIdEst", DbType.Int32));
				objSQLCommand.Parameters.Add(new NpgsqlParameter("tnIdCid", DbType.Int32));
				objSQLCommand.Parameters.Add(new NpgsqlParameter("ctxtend", DbType.String));
				objSQLCommand.Parameters[0].Value = tnIdEst;
				objSQLCommand.Parameters[1].Value = tnIdCid;
				// Trimmed, uppercased and given a trailing % for a prefix LIKE, so "  rua "
				// becomes "RUA%".
				objSQLCommand.Parameters[2].Value = txtNome.Trim().ToUpper()+'%';
				NpgsqlDataAdapter daPostgreSQL = new NpgsqlDataAdapter(objSQLCommand);
				daPostgreSQL.Fill(dsDados);
				cnPostgreSQL.Close();   // fechar a conexao

			return dsDados;

		}

	}


}
