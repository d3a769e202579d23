/*
 * Supplies the database names the theory tests run on, maps each to its connection and database
 * type, and builds and opens connections through the program's own string builder. OpenWithTables
 * drops and recreates a fixed set of tables and a view with known rows, so each test starts from
 * the same data; Exec and Scalar run raw SQL for setup and checks.
 */
using System.Data;
using System.IO;
using ZallaFen;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandlerExtensions;
using static ZallaFen.DBConnection.SDDBConnection;

namespace SDDbConnections.Tests;

/// <summary>
/// The three test databases, reached through the program's own connection strings: PostgreSQL and
/// MariaDB on localhost (database, user and password "sdtest", made by setup-db.sh), and a SQLite
/// file created per test.
/// </summary>
public static class TestDatabases
{
    /// <summary>
    /// Each inner array is one theory case holding a database name.
    /// </summary>
    public static readonly object[][] All = { new object[] { "pg" }, new object[] { "mysql" }, new object[] { "sqlite" } };
    public static readonly object[][] Servers = { new object[] { "pg" }, new object[] { "mysql" } };

    /// <summary>
    /// Any name other than pg or mysql, not only sqlite, maps to SQLite.
    /// </summary>
    public static (DBConnectionType Type, SupportedDatabases Db) Kind(string name) => name switch
    {
        "pg" => (DBConnectionType.Npgsql, SupportedDatabases.PostgreSQL),
        "mysql" => (DBConnectionType.MySql, SupportedDatabases.MySQL),
        _ => (DBConnectionType.Sqlite, SupportedDatabases.SQLite),
    };

    /// <summary>The string the database dialog builds (pathOrDatabase, server, user, password, port).</summary>
    public static string ConnectionString(string name, string password = "sdtest", string sqliteFile = null)
    {
        var (type, db) = Kind(name);
        // Arguments go in the order path or database, server, user, password, port; SQLite gets a
        // fresh empty file unless one is given.
        return name switch
        {
            "pg" => GetConnectionString(type, db, "sdtest", "localhost", "sdtest", password, "5432", ""),
            "mysql" => GetConnectionString(type, db, "sdtest", "localhost", "sdtest", password, "3306", ""),
            _ => GetConnectionString(type, db, sqliteFile ?? NewSqliteFile(), "", "", "", "", ""),
        };
    }

    public static string NewSqliteFile()
    {
        string path = Path.Combine(Path.GetTempPath(), "sdtest_" + Path.GetRandomFileName() + ".db");
        // Creates the file so the path exists before any connection is made to it.
        File.WriteAllBytes(path, new byte[0]);
        return path;
    }

    public static IDbConnection Open(string name)
    {
        var con = GetConnection(ConnectionString(name), Kind(name).Type);
        EnsureOpen(con);
        return con;
    }

    /// <summary>Creates the test tables: sd_item (one-column key), sd_pair (two-column key), view sd_item_view.</summary>
    public static IDbConnection OpenWithTables(string name)
    {
        var con = Open(name);
        // PostgreSQL has no DATETIME type, so it gets TIMESTAMP; SQLite gets TEXT for the text
        // column.
        string ts = name == "pg" ? "TIMESTAMP" : "DATETIME";
        string text = name == "sqlite" ? "TEXT" : "VARCHAR(50)";
        // The view goes first because it selects from sd_item; PostgreSQL refuses to drop a table
        // a view still depends on.
        Exec(con, "DROP VIEW IF EXISTS sd_item_view");
        Exec(con, "DROP TABLE IF EXISTS sd_item");
        Exec(con, "DROP TABLE IF EXISTS sd_pair");
        Exec(con, $"CREATE TABLE sd_item (id INTEGER NOT NULL PRIMARY KEY, name {text} NULL, created {ts} NULL)");
        Exec(con, $"CREATE TABLE sd_pair (a INTEGER NOT NULL, b INTEGER NOT NULL, v {text} NULL, PRIMARY KEY (a, b))");
        Exec(con, "CREATE VIEW sd_item_view AS SELECT id, name FROM sd_item");
        // sd_item starts with ids 1 and 2, and sd_pair with keys (1,1), (1,2), (2,1) holding x, y
        // and z, which the table tests count on.
        Exec(con, "INSERT INTO sd_item (id, name) VALUES (1, 'one')");
        Exec(con, "INSERT INTO sd_item (id, name) VALUES (2, 'two')");
        Exec(con, "INSERT INTO sd_pair (a, b, v) VALUES (1, 1, 'x')");
        Exec(con, "INSERT INTO sd_pair (a, b, v) VALUES (1, 2, 'y')");
        Exec(con, "INSERT INTO sd_pair (a, b, v) VALUES (2, 1, 'z')");
        return con;
    }

    public static void Exec(IDbConnection con, string sql)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    /// <summary>The first value sql gives; id, when given, is passed as @id.</summary>
    public static object Scalar(IDbConnection con, string sql, object id = null)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        // Without id no parameter is added, so the SQL must then contain no @id.
        if (id != null)
        {
            var par = cmd.CreateParameter();
            par.ParameterName = "@id";
            par.Value = id;
            cmd.Parameters.Add(par);
        }
        return cmd.ExecuteScalar();
    }
}
