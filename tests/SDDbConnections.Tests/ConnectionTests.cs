/*
 * Tests connection handling on the PostgreSQL, MariaDB and SQLite test databases: the asynchronous
 * tester behind the database dialog, the round trip from a built connection string back to its
 * fields, and provider detection. The SQL Server, Access and ODBC cases only build strings and
 * connection objects, without a live server.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZallaFen;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandlerExtensions;
using static ZallaFen.DBConnection.SDDBConnection;
using static SDDbConnections.Tests.TestDatabases;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDDbConnections.Tests;

/// <summary>Connection test (database dialog), connection strings and provider identification.</summary>
public class ConnectionTests
{
    /// <summary>
    /// Keeps the arguments of TestCompleted for the caller to read after the await; the result
    /// stays null if the event is never raised.
    /// </summary>
    private static async Task<ConnectionTestEventArgs> RunTester(IDbConnection con, CancellationToken token = default)
    {
        ConnectionTestEventArgs result = null;
        var tester = new AsyncConnectionTester();
        tester.TestCompleted += (s, e) => result = e;
        await tester.StartTestAsync(con, 5, token);
        return result;
    }

    [Theory, MemberData(nameof(TestDatabases.All), MemberType = typeof(TestDatabases))]
    public async Task Tester_good_connection_succeeds(string db)
    {
        var con = GetConnection(ConnectionString(db), Kind(db).Type);
        var result = await RunTester(con);
        Assert.True(result.Success, result.Message);
        // After a successful test the tester must leave the connection closed.
        Assert.Equal(ConnectionState.Closed, con.State);
    }

    [Theory, MemberData(nameof(TestDatabases.Servers), MemberType = typeof(TestDatabases))]
    public async Task Tester_wrong_password_fails(string db)
    {
        // Only the servers take a password; ConnectionString ignores it for SQLite, which is why
        // this theory uses Servers.
        var result = await RunTester(GetConnection(ConnectionString(db, password: "wrong"), Kind(db).Type));
        Assert.False(result.Success);
        Assert.False(string.IsNullOrEmpty(result.Message));
    }

    [Fact]
    public async Task Tester_cancelled_throws_and_reports_nothing()
    {
        var tester = new AsyncConnectionTester();
        bool raised = false;
        tester.TestCompleted += (s, e) => raised = true;
        // An already-cancelled token must make StartTestAsync throw without raising TestCompleted.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() =>
            tester.StartTestAsync(GetConnection(ConnectionString("pg"), DBConnectionType.Npgsql), 5, new CancellationToken(true)));
        Assert.False(raised);
    }

    /// <summary>The dialog stores the string and reads its fields back when it is reopened.</summary>
    [Theory, MemberData(nameof(TestDatabases.All), MemberType = typeof(TestDatabases))]
    public void Connection_string_fields_read_back(string db)
    {
        // A file is made for every case, but only the SQLite string uses it.
        string file = NewSqliteFile();
        var con = GetConnection(ConnectionString(db, sqliteFile: file), Kind(db).Type);
        Assert.Equal(Kind(db).Type, GetConnectionType(con));
        Assert.Equal(Kind(db).Db, GetDatabaseFromConnection(con));
        if (db == "sqlite")
        {
            Assert.Equal(file, GetPath(con));
            // A file database has no server, database name, user or port, so all four are empty
            // and concatenate to an empty string.
            Assert.Equal("", GetServerName(con) + GetDatabase(con) + GetUserName(con) + GetPort(con));
        }
        else
        {
            // The expected tuple mirrors what ConnectionString passes: sdtest as database, user
            // and password, and each server's port.
            Assert.Equal(("localhost", "sdtest", "sdtest", "sdtest", db == "pg" ? "5432" : "3306", ""),
                (GetServerName(con), GetDatabase(con), GetUserName(con), GetUserPassword(con), GetPort(con), GetPath(con)));
        }
        Assert.False(IsTrustedConnection(con));
    }

    [Fact]
    public void Sql_server_string_without_user_is_trusted_and_keeps_server_and_port_apart()
    {
        // With empty user and password the SQL Server string is expected to be a trusted
        // connection, and server and port must come back separately.
        string cs = GetConnectionString(DBConnectionType.SqlClient, SupportedDatabases.MSSQL, "shop", "dbhost", "", "", "1433", "");
        var con = GetConnection(cs, DBConnectionType.SqlClient);
        Assert.True(IsTrustedConnection(con));
        Assert.Equal(("dbhost", "1433", "shop", SupportedDatabases.MSSQL), (GetServerName(con), GetPort(con), GetDatabase(con), GetDatabaseFromConnection(con)));
    }

    [Fact]
    public void Access_string_carries_the_persist_token_and_odbc_names_its_database()
    {
        string access = GetConnectionString(DBConnectionType.Oledb, SupportedDatabases.Access, "/data/a.accdb", "", "", "", "", "Microsoft.ACE.OLEDB.12.0");
        // Persist Security Info stays a #-delimited token in the built string, not a concrete
        // setting.
        Assert.Contains("Persist Security Info=#Persist Security Info#", access);
        Assert.Contains("Data Source=/data/a.accdb", access);
        var odbc = GetConnection(GetConnectionString(DBConnectionType.Odbc, SupportedDatabases.DB2, "SAMPLE", "db2host", "u", "p", "50000", ""), DBConnectionType.Odbc);
        Assert.Equal((SupportedDatabases.DB2, "db2host", "SAMPLE", "50000"), (GetDatabaseFromConnection(odbc), GetServerName(odbc), GetDatabase(odbc), GetPort(odbc)));
    }
}
