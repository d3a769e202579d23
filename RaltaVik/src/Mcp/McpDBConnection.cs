/*
 * Holds the database settings a generated tool uses; the connection string is persisted only in
 * encrypted form.
 */
using RaltaVik.Security;
using static ZallaFen.DataHandlerExtensions;
using System.Text.Json.Serialization;
using static ZallaFen.DBConnection.SDDBConnection;

namespace RaltaVik.Mcp
{
    public class McpDBConnection
    {
        private string _connectionString_enc = "";

        public string ConnectionString_Encrypted
        {
            get => _connectionString_enc;
            set => _connectionString_enc = value;
        }

        /// <summary>
        /// Excluded from JSON, so only the ciphertext property reaches the saved config. Each get
        /// decrypts and each set encrypts, and an empty string stays empty both ways.
        /// </summary>
        [JsonIgnore]
        public string ConnectionString { 
            get => ConnectionStringEncryptor.Instance.Decrypt(_connectionString_enc);
            set => _connectionString_enc = ConnectionStringEncryptor.Instance.Encrypt(value);
        }

        private DBConnectionType _dbConnectionType;
        
        public DBConnectionType ConnectionType
        {
            get => _dbConnectionType;
            set => _dbConnectionType = value; 
        }

        /// <summary>
        /// New instances default to MSSQL.
        /// </summary>
        private SupportedDatabases mDatabaseType = SupportedDatabases.MSSQL;

        public SupportedDatabases DatabaseType
        {
            get => mDatabaseType;
            set => mDatabaseType = value;
        }
    }
}
