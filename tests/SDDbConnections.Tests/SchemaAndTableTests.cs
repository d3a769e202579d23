using System;
using System.Data;
using System.Globalization;
using System.Linq;
using ZallaFen;
using ZallaFen.DBConnection;
using static SDDbConnections.Tests.TestDatabases;

namespace SDDbConnections.Tests;

/// <summary>Schema analysis and table editing on the three databases.</summary>
public class SchemaAndTableTests
{
    [Theory, MemberData(nameof(TestDatabases.All), MemberType = typeof(TestDatabases))]
    public void SchemaAnalyzer_lists_tables_views_columns_and_keys(string db)
    {
        using var con = OpenWithTables(db);
        var analyzer = new SchemaAnalyzer(con, true);
        analyzer.AnalyzeSchema();

        // The sdtest database may hold other tables too (other tests use it); these are this test's.
        Assert.Equal(new[] { "sd_item:TABLE", "sd_pair:TABLE", "sd_item_view:VIEW" },
            analyzer.SchemaList.Where(t => t.TableName.StartsWith("sd_")).Select(t => t.TableName + ":" + t.TableType).ToArray());
        string Keys(string table) => string.Join(",", analyzer.SchemaList.Single(t => t.TableName == table).Columns.Where(c => c.IsPrimaryKey).Select(c => c.ColumnName));
        Assert.Equal("id", Keys("sd_item"));
        Assert.Equal("a,b", Keys("sd_pair"));
        var name = analyzer.SchemaList.Single(t => t.TableName == "sd_item").Columns.Single(c => c.ColumnName == "name");
        Assert.Equal(("String", true), (name.DataType, name.AllowNull));
    }

    [Theory, MemberData(nameof(TestDatabases.All), MemberType = typeof(TestDatabases))]
    public void TableHandlerDb_reads_adds_changes_and_deletes_rows(string db)
    {
        using var con = OpenWithTables(db);
        var th = new TableHandlerDb(con);
        th.Init("sd_item");

        Assert.True(th.Read("2", ExHandler.enuExHandling.ExThrow));
        Assert.Equal("two", th.FieldValGet("name"));

        var created = new DateTime(2024, 12, 31, 14, 30, 15);
        th.Add();
        th.FieldValSet("id", 3);
        th.FieldValSet("name", "O'Neil");
        th.FieldValSet("created", created);
        th.Update();
        Assert.True(th.Read("3", ExHandler.enuExHandling.ExThrow));
        Assert.Equal("O'Neil", th.FieldValGet("name"));
        Assert.Equal(created, DataHandlerBase.CDate(th.FieldValGet("created")));

        th.Edit();
        th.FieldValSet("name", "three");
        th.Update();
        Assert.Equal("three", Scalar(con, "SELECT name FROM sd_item WHERE id = @id", 3));
        Assert.Equal("two", Scalar(con, "SELECT name FROM sd_item WHERE id = @id", 2));

        Assert.True(th.Delete(false));
        Assert.Equal(2, Convert.ToInt32(Scalar(con, "SELECT COUNT(*) FROM sd_item")));
    }

    /// <summary>With a two-column key, change and delete touch only the row of both key values.</summary>
    [Theory, MemberData(nameof(TestDatabases.All), MemberType = typeof(TestDatabases))]
    public void TableHandlerDb_two_column_key_changes_and_deletes_one_row(string db)
    {
        using var con = OpenWithTables(db);
        var th = new TableHandlerDb(con);
        th.Init("sd_pair");
        Assert.Equal(new[] { "a", "b" }, th.PrimaryKeyNames);

        th.Add();
        th.FieldValSet("a", 1);
        th.FieldValSet("b", 2);
        th.FieldValSet("v", "y2");
        th.EditMode = TableHandler.enuEditModes.EditModeUpdate;
        th.Update();
        Assert.Equal("x|y2|z", string.Join("|", th.DataTable("", "a, b").Rows.Cast<DataRow>().Select(r => r["v"])));

        Assert.True(th.Delete(false));
        Assert.Equal("x|z", string.Join("|", th.DataTable("", "a, b").Rows.Cast<DataRow>().Select(r => r["v"])));
    }

    /// <summary>
    /// SQLite: a key column without NOT NULL is still the key, and the columns have their declared
    /// types, not those of the stored values, so dates and booleans are written as such.
    /// </summary>
    [Fact]
    public void Sqlite_schema_has_key_and_declared_types()
    {
        using var con = Open("sqlite");
        Exec(con, "CREATE TABLE t (id INTEGER PRIMARY KEY, born DATE, active BOOLEAN, price DECIMAL(10,2), name TEXT)");
        var th = new TableHandlerDb(con);
        th.Init("t");
        foreach (int id in new[] { 1, 2 })
        {
            th.Add();
            th.FieldValSet("id", id);
            th.FieldValSet("born", new DateTime(2001, 2, 3));
            th.FieldValSet("active", true);
            th.FieldValSet("price", 9.5m);
            th.Update();
        }

        var dt = SDDBConnection.GetSchema(con, "t", false);
        Assert.Equal(new[] { "id" }, dt.PrimaryKey.Select(c => c.ColumnName));
        Assert.Equal("Int64,DateTime,Boolean,Decimal,String", string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => c.DataType.Name)));
        Assert.Equal("2001-02-03 00:00:00|1", Scalar(con, "SELECT born || '|' || active FROM t WHERE id = @id", 2));
        Assert.True(th.Read("1", ExHandler.enuExHandling.ExThrow));
        Assert.True(th.Delete(false));
        Assert.Equal("2", Scalar(con, "SELECT group_concat(id) FROM t"));
    }

    /// <summary>Table editing and the function test write PostgreSQL booleans and dates the way it reads them, in any culture.</summary>
    [Fact]
    public void PostgreSQL_literals_are_boolean_keywords_and_iso_dates()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        try
        {
            var date = new DateTime(2001, 2, 3, 14, 5, 6);
            Assert.Equal("TRUE", true.CSqlBool(DataHandlerExtensions.SupportedDatabases.PostgreSQL));
            Assert.Equal("FALSE", false.CSqlBool(DataHandlerExtensions.SupportedDatabases.PostgreSQL));
            Assert.Equal("'2001-02-03'", DataHandlerExtensions.CSqlDate(date, DataHandlerExtensions.SupportedDatabases.PostgreSQL));
            Assert.Equal("'2001-02-03 14:05:06'", date.CSqlDateTime(DataHandlerExtensions.SupportedDatabases.PostgreSQL));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    /// <summary>The injection check reads a word at either end of the text and in any case, and not inside a longer word.</summary>
    [Fact]
    public void Injection_check_reads_words_at_the_ends_in_any_case_and_not_inside_words()
    {
        Assert.True(TableHandler.CheckForSqlInjection("note = 'please UPDATE the list'"));
        Assert.True(TableHandler.CheckForSqlInjection("table of contents"));
        Assert.True(TableHandler.CheckForSqlInjection("rows to insert"));
        Assert.True(TableHandler.CheckForSqlInjection("@@name"));
        Assert.False(TableHandler.CheckForSqlInjection("name = 'The executive character'"));
    }

    /// <summary>The bit type keeps its own int code, and a memo value is written as a quoted literal.</summary>
    [Fact]
    public void Bit_type_code_round_trips_and_memo_is_quoted()
    {
        var bit = DataTypes.enuSDTypeCodes.TypeUInt64;
        Assert.Equal(bit, DataHandlerExtensions.CInt2SDType(DataHandlerExtensions.CSDType2Int(bit)));
        Assert.Equal("'O''Neil'", DataHandlerExtensions.CSqlVal("O'Neil", DataTypes.enuSDTypeCodes.TypeMemo, DataHandlerExtensions.SupportedDatabases.PostgreSQL));
    }

    /// <summary>PostgreSQL: a table's own triggers are found from the type bits; those of a foreign key are not counted.</summary>
    [Fact]
    public void PostgreSQL_triggers_are_read_from_the_type_bits()
    {
        using var con = Open("pg");
        Exec(con, "DROP TABLE IF EXISTS trig_item");
        Exec(con, "CREATE TABLE trig_item (id INTEGER NOT NULL PRIMARY KEY, parent INTEGER NULL REFERENCES trig_item (id))");
        Exec(con, "CREATE OR REPLACE FUNCTION trig_item_fn() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN OLD; END'");
        Exec(con, "CREATE TRIGGER trig_item_del BEFORE DELETE ON trig_item FOR EACH ROW EXECUTE FUNCTION trig_item_fn()");
        var th = new TableHandlerDb(con);
        th.Init("trig_item");
        Assert.Equal((false, false, true), (th.HasInsertTrigger, th.HasUpdateTrigger, th.HasDeleteTrigger));
    }

    /// <summary>The next and the largest numeric id: 1 on an empty table, then with the rows of an open transaction, on a key not named ID.</summary>
    [Fact]
    public void Next_and_max_id_on_an_empty_table_and_inside_a_transaction()
    {
        using var con = Open("mysql");
        Exec(con, "DROP TABLE IF EXISTS num_item");
        Exec(con, "CREATE TABLE num_item (num INTEGER NOT NULL PRIMARY KEY, v VARCHAR(10) NULL)");
        var th = new TableHandlerDb(con);
        th.Init("num_item");
        Assert.Equal(1, th.NextIdAuto);

        using var tx = con.BeginTransaction();
        th.Transaction = tx;
        foreach (int id in new[] { 5, 7 })
        {
            th.Add();
            th.FieldValSet("num", id);
            th.Update();
        }
        Assert.Equal(8, th.NextIdAuto);
        Assert.Equal(5, th.MaxNumericId("7"));
        tx.Rollback();
    }
}
