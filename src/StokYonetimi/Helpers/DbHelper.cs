/*
 * Hands out a new, unopened SQL Server connection on each call; callers must open and dispose it.
 */
using Microsoft.Data.SqlClient;

namespace StokYonetimi.Helpers
{
    public static class DbHelper
    {
        private static readonly string ConnectionString =
            "Server=.\\SQLEXPRESS; Database=StokDB; Trusted_Connection=True; TrustServerCertificate=True;";

        public static SqlConnection GetConnection()
        {
            return new SqlConnection(ConnectionString);
        }
    }
}
