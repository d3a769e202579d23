namespace ZallaFen.ODBCManager
{
    /// <summary>
    /// List of Drivers supported by the SDDbConnection project.
    /// </summary>
    public enum ODBC_DRIVERS
    {
        /// <summary>
        /// Driver for connecting to Microsoft SQL Server.
        /// </summary>
        SQL_SERVER,
    }
}
