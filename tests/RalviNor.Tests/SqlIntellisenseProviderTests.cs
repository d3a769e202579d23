/*
 * Drives the SQL IntelliSense provider through a real Syncfusion EditControl hosted in a form,
 * with the two-table Schema as its data. Each test sets text with Start, then types at the caret
 * through the editor's inner RichTextBox or sends keys with Press. The provider reacts by opening
 * a choice list or a parameter prompt. The constructor's handlers copy each choice list's item
 * texts into offered and keep the last prompt in prompt, and the asserts read both. xUnit creates
 * a new instance for each test, so these fields start empty every time, and Dispose frees the
 * form.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BriraLio.Helpers;
using RalviNor.SqlIntellisense;
using Syncfusion.Windows.Forms.Edit;
using Syncfusion.Windows.Forms.Edit.Implementation;
using ZallaFen.DBConnection;

// Windows Forms under Mono is not safe for controls created on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalviNor.Tests
{
    /// <summary>
    /// The provider attached to the SQL editor as frmMCPFunction joins them; text is typed into the editor.
    /// </summary>
    public class SqlIntellisenseProviderTests : IDisposable
    {
        /// <summary>
        /// The two tables share only the column name Id, so Total, CustomerId and Name show which
        /// table's columns were offered.
        /// </summary>
        private static readonly List<DbTable> Schema = new List<DbTable>
        {
            Table("Orders", ("Id", true), ("CustomerId", false), ("Total", false)),
            Table("Customers", ("Id", true), ("Name", false)),
        };

        /// <summary>
        /// Each tuple gives a column name and whether it belongs to the primary key; every column
        /// gets data type int.
        /// </summary>
        private static DbTable Table(string name, params (string Name, bool Pk)[] columns) => new DbTable
        {
            TableName = name,
            TableType = "TABLE",
            Columns = columns.Select(c => new DbColumn { ColumnName = c.Name, DataType = "int", IsPrimaryKey = c.Pk }).ToList(),
        };

        private readonly Form form = new Form();
        private readonly EditControl edit = new EditControl { Size = new Size(900, 380) };
        private readonly RichTextBox box;
        /// <summary>
        /// Every opened choice list appends to this list, so a test clears it before a step whose
        /// result it checks alone.
        /// </summary>
        private readonly List<string> offered = new List<string>();
        /// <summary>
        /// A test sets this to null so that it can detect afterwards that no prompt opened.
        /// </summary>
        private ContextPromptCollection prompt;

        public SqlIntellisenseProviderTests()
        {
            form.Controls.Add(edit);
            // The provider receives the schema here, so the table and column suggestions in every
            // test come from Schema.
            new SqlIntellisenseProvider().AttachToEditControl(edit, Schema);
            edit.ApplyFont(new Font("Consolas", 14), FontStyle.Regular, "sql");
            edit.ContextChoiceOpen += c => offered.AddRange(c.Items.Select(i => i.Text));
            edit.ContextPromptOpen += (s, e) => prompt = e.List;
            // Single throws unless the editor holds exactly one RichTextBox; typed text and key
            // events are sent to that box.
            box = edit.Controls.OfType<RichTextBox>().Single();
        }

        public void Dispose() => form.Dispose();

        /// <summary>Sets the text and puts the caret at its end.</summary>
        private void Start(string text)
        {
            edit.Text = text;
            // A zero-length selection at TextLength puts the caret after the last character, so
            // typing appends.
            box.Select(box.TextLength, 0);
        }

        /// <summary>Types the characters one at a time at the caret.</summary>
        private void Type(string text)
        {
            // Setting SelectedText one character at a time replaces the empty selection, so the
            // provider sees each character as a separate change.
            foreach (char c in text) box.SelectedText = c.ToString();
        }

        /// <summary>
        /// OnKeyDown is protected, so reflection calls it on the inner box to simulate a key such
        /// as Ctrl+Space.
        /// </summary>
        private void Press(Keys keys) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(keys) });

        [Fact]
        public void TableDotOffersTheColumnsOfTheQueryTable()
        {
            // Orders is in the FROM clause, so typing a dot after Orders should list that table's
            // columns.
            Start("SELECT * FROM Orders WHERE Orders");
            Type(".");

            Assert.Contains("CustomerId", offered);
            Assert.Contains("Total", offered);
            // Name belongs only to Customers, so it must not be offered.
            Assert.DoesNotContain("Name", offered);
        }

        [Fact]
        public void SpaceOffersTablesAfterFromAndKeywordsAtAWordStart()
        {
            Start("select * from");
            Type(" ");
            // Directly after FROM, exactly the table names are offered, in the order Customers,
            // Orders.
            Assert.Equal(new[] { "Customers", "Orders" }, offered);

            offered.Clear();
            Start("SELECT * FROM Orders WHERE Id = 1");
            Type(" ");
            Assert.Contains("AND", offered);
            Assert.Contains("Total", offered);
            // After a complete condition, keywords and columns of the FROM table are offered, but
            // no table names.
            Assert.DoesNotContain("Customers", offered);
        }

        [Fact]
        public void AcceptedFunctionGetsParenthesesWithTheCaretInside()
        {
            Start("SELECT SUBSTR");
            // Ctrl+Space completes the partial name, and a function also gets its brackets.
            Press(Keys.Control | Keys.Space);

            Assert.Equal("SELECT SUBSTRING()", edit.Text);
            // "SELECT SUBSTRING(" has 17 characters; the caret between the brackets is expected at
            // column 17 + 1 = 18, so CurrentColumn counts from 1.
            Assert.Equal("SELECT SUBSTRING(".Length + 1, edit.CurrentColumn);
        }

        [Fact]
        public void OpeningBracketOfAFunctionPromptsItsParametersByCommaCount()
        {
            Start("SELECT SUBSTRING");
            Type("(");
            // The subject lists all parameters, and the bolded item is the current one, here the
            // first parameter, string.
            Assert.Equal("SUBSTRING(string, start, length)", prompt.SelectedItem.Subject);
            Assert.Equal("Quellzeichenkette", prompt.SelectedItem.BoldedItems.SelectedItem.Description);

            // Two commas after the bracket move the current parameter to the third one, length.
            Type("Name, 2,");
            Assert.Equal("Anzahl Zeichen", prompt.SelectedItem.BoldedItems.SelectedItem.Description);

            prompt = null;
            Start("SELECT Total FROM Orders WHERE FOO");
            Type("(");
            // FOO is not a known function, so the bracket opens no prompt and prompt stays null.
            Assert.Null(prompt);
        }

        [Fact]
        public void ChoiceListOutsideAFunctionOffersTablesAfterAnEarlierPrompt()
        {
            Start("SELECT COUNT");
            // Typing past the closing bracket leaves COUNT; the later Ctrl+Space must offer tables
            // and not stay in the parameter mode of the earlier prompt.
            Type("(*) FROM Orders WHERE Total >");
            offered.Clear();
            Press(Keys.Control | Keys.Space);

            Assert.Contains("Customers", offered);
        }
    }
}
