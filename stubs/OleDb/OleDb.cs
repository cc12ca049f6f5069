// Stand-in for System.Data.OleDb with the Visual FoxPro OLE DB provider (Windows only; Mono's
// OleDb is not implemented). Declares only the members nfp calls and hands the SQL, unchanged,
// to SQLite through Mono.Data.Sqlite, binding the parameters in order to the "?" markers.
// The database is the file nfp.db in the connection string's data source folder; a missing file
// is created from the schema script nfp.sql shipped beside the program.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        VarChar,
        Numeric,
        Date,
        Integer,
        Double
    }

    public class OleDbConnection
    {
        private readonly string arquivo;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            string pasta = "";
            foreach (string parte in connectionString.Split(';'))
            {
                int igual = parte.IndexOf('=');
                if (igual > 0 && parte.Substring(0, igual).Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
                    pasta = parte.Substring(igual + 1).Trim().TrimEnd('\\', '/');
            }
            arquivo = Path.Combine(pasta, "nfp.db");
        }

        public void Open()
        {
            bool novo = !File.Exists(arquivo);
            Sqlite = new SqliteConnection("Data Source=" + arquivo);
            Sqlite.Open();
            if (novo)
            {
                using (SqliteCommand comando = Sqlite.CreateCommand())
                {
                    comando.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nfp.sql"));
                    comando.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Close();
        }
    }

    public class OleDbParameter
    {
        internal OleDbType Tipo;
        public object Value { get; set; }

        internal object ValorSqlite()
        {
            if (Value == null) return DBNull.Value;
            // A VFP Date column keeps the day only, so dates are stored and compared as yyyy-MM-dd.
            if (Tipo == OleDbType.Date) return Convert.ToDateTime(Value).ToString("yyyy-MM-dd");
            return Value;
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Lista = new List<OleDbParameter>();

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parametro = new OleDbParameter();
            parametro.Tipo = oleDbType;
            Lista.Add(parametro);
            return parametro;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
        {
            return Add(parameterName, oleDbType);
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parametro = Add(parameterName, OleDbType.VarChar);
            parametro.Value = value;
            return parametro;
        }
    }

    public class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get { return parameters; } }

        private SqliteCommand Preparar()
        {
            SqliteCommand comando = Connection.Sqlite.CreateCommand();
            comando.CommandText = CommandText;
            // Markers inside quoted text are not markers; parameters beyond the markers are
            // ignored, as the provider does.
            int marcas = 0;
            bool aspas = false;
            foreach (char c in CommandText)
            {
                if (c == '\'') aspas = !aspas;
                else if (c == '?' && !aspas) marcas++;
            }
            for (int i = 0; i < marcas && i < parameters.Lista.Count; i++)
                comando.Parameters.Add(new SqliteParameter { Value = parameters.Lista[i].ValorSqlite() });
            return comando;
        }

        public int ExecuteNonQuery()
        {
            return Preparar().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Preparar().ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Preparar().ExecuteReader());
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader leitor;

        internal OleDbDataReader(SqliteDataReader leitor)
        {
            this.leitor = leitor;
        }

        public bool HasRows { get { return leitor.HasRows; } }

        public bool Read()
        {
            return leitor.Read();
        }

        public object this[string name] { get { return leitor[name]; } }

        public void Close()
        {
            leitor.Close();
        }
    }
}
