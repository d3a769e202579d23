/*
 * Holds one process-wide ConnectionHelper that loads an McpConfig from a JSON file and hands out a
 * lazily created database connection built from it. Initialize must run before Instance is read;
 * only the first successful call builds the instance, and later calls with other paths are
 * ignored. When the config file is absent, the config stays null, no connection is created, and
 * the port and server path properties fall back to fixed defaults.
 */
using System.Data;
using RaltaVik.Mcp;
using ZallaFen.DBConnection;

namespace RaltaVik.Helpers
{
    public class ConnectionHelper
    {
        private static ConnectionHelper instance;
        private static readonly object lockObj = new object();
        private static bool isInitialized = false;
        private IDbConnection _connection;
        private McpConfig _config;

        private string _configFilePath = "";
        private ConnectionHelper(string configPath = "")
        {
            // A missing file is not an error and leaves _config null; only a file that exists but
            // fails to parse throws.
            _configFilePath = McpConfigHelper.GetConfigFilePath(configPath);
            if (File.Exists(_configFilePath))
            {
                try
                {
                    _config = McpConfig.FromJSON(_configFilePath);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("Failed to load configuration from JSON.", ex);
                }
            }
        }

        public static void Initialize(string configPath)
        {
            if (!isInitialized)
            {
                lock (lockObj)
                {
                    // Rechecked inside the lock so two threads racing past the first test build
                    // only one instance; if the constructor throws, the flag stays false and a
                    // later call can retry.
                    if (!isInitialized)
                    {
                        instance = new ConnectionHelper(configPath);
                        isInitialized = true;
                    }
                }
            }
        }

        public static ConnectionHelper Instance
        {
            get
            {
                if (!isInitialized)
                {
                    throw new InvalidOperationException("ConnectionHelper not initialized !");
                }
                return instance;
            }
        }

        public IDbConnection Connection
        {
            get
            {
                // Created on first access; it stays null, and null is returned, when no config was
                // loaded, so callers must check it.
                if (_connection == null)
                {
                    InitConnection();
                }
                // Vérifier que la connexion est ouverte avant de la retourner
                if (_connection != null)
                {
                    // EnsureOpen is called on every access, not only right after creation.
                    SDDBConnection.EnsureOpen(_connection);
                }
                return _connection;
            }
        }

        public void InitConnection()
        {
            try
            {
                if (_connection == null && _config != null)
                {
                    _connection = SDDBConnection.GetConnection(_config.DBConnection.ConnectionString, _config.DBConnection.ConnectionType);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to create the database connection.", ex);
            }
        }

        public McpConfig Config => _config;

        public int ServerConfigPort
        {
            get
            {
                if (_config == null)
                {
                    return 3001;
                }
                return _config.Port;
            }
        }

        public string ServerConfigPath
        {
            get
            {
                if (_config == null)
                {
                    return "http://localhost";
                }
                return _config.ServerPath;
            }
        }

        /// <summary>
        /// Errors while closing are swallowed and the field is cleared in any case, so the next
        /// Connection access builds a fresh connection.
        /// </summary>
        public void CloseConnection()
        {
            if (_connection != null)
            {
                try
                {
                    if (_connection.State == ConnectionState.Open)
                    {
                        _connection.Close();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    _connection = null;
                }
            }
        }
    }

}
