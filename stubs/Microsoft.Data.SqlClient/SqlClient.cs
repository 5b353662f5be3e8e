// YEDEK (stand-in): SQL Server'ın ve istemcisi Microsoft.Data.SqlClient'ın yerine geçer;
// burada ikisi de bulunamadığı için. Yalnızca formların çağırdığı üyeler var; işi
// Mono.Data.Sqlite ile bir SQLite dosyasına verir. Bağlantı cümlesindeki Database=X,
// SQLCLIENT_STUB_DATA ortam değişkeninin gösterdiği klasörde (yoksa programın klasöründe)
// X.db dosyasıdır; dosya yoksa programın yanındaki X.sql şeması SQLite'a çevrilip çalıştırılır.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Baglanti;
        private readonly string dosya;
        private readonly string sema;

        public SqlConnection(string connectionString)
        {
            string veritabani = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Database"];
            string klasor = Environment.GetEnvironmentVariable("SQLCLIENT_STUB_DATA") ?? AppDomain.CurrentDomain.BaseDirectory;
            dosya = Path.Combine(klasor, veritabani + ".db");
            sema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, veritabani + ".sql");
            Baglanti = new SqliteConnection("Data Source=" + dosya);
        }

        public void Open()
        {
            // If the .db file is missing, opening creates it and runs the schema script converted
            // from T-SQL; the real SqlConnection.Open never creates a database or runs a script.
            bool yeni = !File.Exists(dosya);
            Baglanti.Open();
            if (!yeni) return;

            // T-SQL'e özgü parçaları SQLite karşılıklarına çevir
            string sql = File.ReadAllText(sema);
            sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\(\)", "(datetime('now', 'localtime'))", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bN'", "'");
            using (SqliteCommand komut = new SqliteCommand(sql, Baglanti))
                komut.ExecuteNonQuery();
        }

        public void Dispose() => Baglanti.Dispose();
    }

    public sealed class SqlCommand : IDisposable
    {
        internal readonly SqliteCommand Komut;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            Komut = new SqliteCommand(cmdText, connection.Baglanti);
            Parameters = new SqlParameterCollection(Komut.Parameters);
        }

        public SqlParameterCollection Parameters { get; }

        public SqlDataReader ExecuteReader() => new SqlDataReader(Komut.ExecuteReader());

        public int ExecuteNonQuery()
        {
            // Only SQLite errors whose message contains UNIQUE become SqlException, always
            // numbered 2627; any other failure comes out as SqliteException, unlike the real
            // client, which throws SqlException for server errors.
            try
            {
                return Komut.ExecuteNonQuery();
            }
            catch (SqliteException ex) when (ex.Message.Contains("UNIQUE"))
            {
                // SQL Server UNIQUE ihlalini 2627 numarasıyla bildirir
                throw new SqlException(ex.Message, 2627, ex);
            }
        }

        public void Dispose() => Komut.Dispose();
    }

    public sealed class SqlParameterCollection
    {
        private readonly SqliteParameterCollection parametreler;

        internal SqlParameterCollection(SqliteParameterCollection parametreler) => this.parametreler = parametreler;

        public void AddWithValue(string parameterName, object value) => parametreler.AddWithValue(parameterName, value);
    }

    public sealed class SqlDataReader : IDisposable
    {
        private readonly SqliteDataReader okuyucu;

        internal SqlDataReader(SqliteDataReader okuyucu) => this.okuyucu = okuyucu;

        public bool Read() => okuyucu.Read();
        public int GetInt32(int i) => okuyucu.GetInt32(i);
        public string GetString(int i) => okuyucu.GetString(i);
        public object this[string name] => okuyucu[name];
        public void Dispose() => okuyucu.Dispose();
    }

    public sealed class SqlDataAdapter
    {
        private readonly SqlCommand komut;

        public SqlDataAdapter(SqlCommand selectCommand) => komut = selectCommand;

        public int Fill(DataTable dataTable) => new SqliteDataAdapter(komut.Komut).Fill(dataTable);
    }

    public sealed class SqlException : DbException
    {
        internal SqlException(string message, int number, Exception inner) : base(message, inner) => Number = number;

        public int Number { get; }
    }
}
