using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Syncfusion.Windows.Forms.Edit;
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Implementation;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;
using Syncfusion.Windows.Forms.Edit.Implementation.Parser;
using Syncfusion.Windows.Forms.Edit.Interfaces;
using BriraLio.Helpers;
using ZallaFen;
using ZallaFen.DBConnection;
using SqlFunctionHelpers = LanveLin.SqlFunctionHelpers;
using SqlFunctionDef = LanveLin.SqlFunctionDef;
using SqlFunctionCatalog = LanveLin.SqlFunctionCatalog;
using SDTranslation.Strings;
using SDTranslation.Images;
using System.Collections;

namespace RalviNor.SqlIntellisense
{
    /// <summary>
    /// SQL Query Intellisense for Syncfusion EditControl
    /// Provides context-sensitive suggestions for:
    /// - Table Names
    /// - Column Names
    /// - SQL Keywords
    /// </summary>
    public class SqlIntellisenseProvider
    {
        // === Private Fields ===
        private EditControl editControl;
        private List<DbTable> databaseSchema;
        private string contextPromptLexem = "";


        // === Public Properties ===

        /// <summary>
        /// Case Sensitive Suche
        /// </summary>
        public bool CaseSensitive { get; set; } = false;

        /// <summary>
        /// Enable or disable keyword suggestions
        /// </summary>
        public bool EnableKeywordSuggestions { get; set; } = true;


        /// <summary>
        /// Enable or disable table suggestions
        /// </summary>
        public bool EnableTableSuggestions { get; set; } = true;


        /// <summary>
        /// Enable or disable column suggestions
        /// </summary>
        public bool EnableColumnSuggestions { get; set; } = true;

        /// <summary>
        /// Enable or disable function parameter prompts
        /// </summary>
        public bool EnableFunctionPrompts { get; set; } = true;

        // === Events ===

        /// <summary>
        /// Event fired when intellisense suggestions are requested
        /// Allows consumers to customize or override suggestions
        /// </summary>
        public event EventHandler<CustomIntellisenseEventArgs> CustomSuggestionRequested;

        /// <summary>
        /// Event fired when the table context for column suggestions is determined
        /// </summary>
        public event EventHandler<TableContextEventArgs> TableContextChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public SqlIntellisenseProvider()
        {
            databaseSchema = new List<DbTable>();
        }

        /// <summary>
        /// Attach intellisense to an EditControl
        /// </summary>
        /// <param name="editControl">The Syncfusion EditControl</param>
        /// <param name="schema">Optional database schema</param>
        public void AttachToEditControl(EditControl editControl, List<DbTable> schema = null)
        {
            this.editControl = editControl;

            // A null schema keeps the current one rather than clearing it.
            if (schema != null)
            {
                SetDatabaseSchema(schema);
            }

            InitControl();
        }
        /// <summary>
        /// Initialize the EditControl for SQL intellisense
        /// </summary>
        private void InitControl()
        {
            if (editControl == null)
                return;

            // Set up event handlers
            editControl.ContextChoiceOpen += OnContextChoiceOpen;
            editControl.ContextChoiceBeforeOpen += OnContextChoiceBeforeOpen;
            editControl.ContextChoiceClose += OnContextChoiceClose;

            editControl.ContextPromptOpen += OnContextPromptOpen;
            editControl.ContextPromptBeforeOpen += OnContextPromptBeforeOpen;
            editControl.ContextPromptUpdate += OnContextPromptUpdate;

            editControl.UpdateContextToolTip += OnUpdateContextToolTip;

            // Setup context choice images
            editControl.ContextChoiceController.Images.AddImage("Key", IntellisenseImages.Key);
            editControl.ContextChoiceController.Images.AddImage("Column", IntellisenseImages.Column);
            editControl.ContextChoiceController.Images.AddImage("Table", IntellisenseImages.Table);
            editControl.ContextChoiceController.Images.AddImage("View", IntellisenseImages.View);
            editControl.ContextChoiceController.Images.AddImage("Keyword", IntellisenseImages.Keyword);
            editControl.ContextChoiceController.Images.AddImage("Function", IntellisenseImages.Function);

            // Configure control behavior
            editControl.AutoCompleteSingleLexem = true;
            editControl.FilterAutoCompleteItems = true;
            editControl.ShowContextTooltip = true;




            // Applying the language replaces the lexem configuration, so the dropper settings
            // below must follow it or they would be lost.
            editControl.ApplyConfiguration(KnownLanguages.MSSQL);
            editControl.ShowLineNumbers = true;


            // Configure context prompts
            // WICHTIG: Diese Konfiguration überschreibt die Standard-MSSQL-Konfiguration
            // Der '.' dropper ist für Table-Spalten-Zugriff
            Syncfusion.Windows.Forms.Edit.Implementation.Config.ConfigLexem tableColumnAccessConfig = EditControlHelper.GetConfigLexem(editControl.Language, ".");
            if (tableColumnAccessConfig != null)
            {
                // Typing '.' or a space opens the choice list; '(' opens the parameter prompt
                // instead.
                tableColumnAccessConfig.DropContextChoiceList = true;
            }

            // 🔴 WICHTIG: Auch das " " (space) konfigurieren!
            Syncfusion.Windows.Forms.Edit.Implementation.Config.ConfigLexem spaceConfig = EditControlHelper.GetConfigLexem(editControl.Language, " ");
            if (spaceConfig != null)
            {
                spaceConfig.DropContextChoiceList = true;
            }

            // Der '(' dropper ist für Funktionsparameter
            Syncfusion.Windows.Forms.Edit.Implementation.Config.ConfigLexem functionConfig = EditControlHelper.GetConfigLexem(editControl.Language, "(");
            if (functionConfig != null)
            {
                functionConfig.DropContextPrompt = true;
                functionConfig.IsComplex = true;
            }

            // Binde Strg+Leertaste an den ContextChoice Handler
            editControl.KeyBinder.BindToCommand(Keys.Control | Keys.Space, "Editor.ContextChoice");
        }

        /// <summary>
        /// Detach intellisense from EditControl
        /// </summary>
        public void DetachFromEditControl()
        {
            if (editControl != null)
            {
                // Only handlers are removed; images, key binding and lexem settings stay on the
                // control.
                editControl.ContextChoiceOpen -= OnContextChoiceOpen;
                editControl.ContextChoiceBeforeOpen -= OnContextChoiceBeforeOpen;
                editControl.ContextChoiceClose -= OnContextChoiceClose;

                editControl.ContextPromptOpen -= OnContextPromptOpen;
                editControl.ContextPromptBeforeOpen -= OnContextPromptBeforeOpen;
                editControl.ContextPromptUpdate -= OnContextPromptUpdate;

                editControl.UpdateContextToolTip -= OnUpdateContextToolTip;

                editControl = null;
            }
        }

        /// <summary>
        /// Set/update database schema for intellisense
        /// </summary>
        public void SetDatabaseSchema(List<DbTable> schema)
        {
            // Null becomes an empty list so later lookups never meet a null schema.
            databaseSchema = schema ?? new List<DbTable>();
        }

        /// <summary>
        /// Configure context choice appearance
        /// </summary>
        public void ConfigureContextChoiceAppearance(SqlIntellisenseAppearance appearance)
        {
            if (editControl == null || appearance == null)
                return;

            if (appearance.ContextChoiceSize.HasValue)
                editControl.ContextChoiceSize = appearance.ContextChoiceSize.Value;

            if (appearance.BackColor.HasValue)
                editControl.ContextChoiceBackColor = appearance.BackColor.Value;

            if (appearance.ForeColor.HasValue)
                editControl.ContextChoiceForeColor = appearance.ForeColor.Value;

            if (appearance.BorderColor.HasValue)
                editControl.ContextChoiceBorderColor = appearance.BorderColor.Value;

            if (appearance.Font != null)
                editControl.ContextChoiceFont = appearance.Font;
        }
        #region Context Choice Handlers (Ctrl+Space):

        /// <summary>
        /// Handle tooltip update request - provide details for table/column under mouse
        /// </summary>
        private void OnUpdateContextToolTip(object sender, UpdateTooltipEventArgs e)
        {
            // Only fills the tooltip when nothing else has supplied text; a mouse point on row
            // zero or on no lexem leaves it empty.
            if (e.Text == string.Empty)
            {
                Point location = editControl.PointToVirtualPosition(new Point(e.X, e.Y));

                if (location.Y > 0)
                {
                    ILexemLine line = editControl.GetLine(location.Y);

                    if (line != null)
                    {
                        ILexem lexem = line.FindLexemByColumn(location.X);
                        if (lexem != null)
                        {
                            // Analyze context to find correct element
                            SqlContext context = AnalyzeCurrentContext(line, location.X);

                            switch (context)
                            {
                                case SqlContext.TableName:
                                    // Find table in schema
                                    DbTable table = databaseSchema.Where(
                                        t => t.TableName.Equals(lexem.Text, CaseSensitive
                                            ? StringComparison.Ordinal
                                            : StringComparison.OrdinalIgnoreCase)
                                    ).FirstOrDefault();

                                    if (table == null)
                                    {
                                        // Not found? Show basic info
                                        e.Text = $"TABLE : {lexem.Text}";
                                        e.Image = IntellisenseImages.Table;
                                        break;
                                    }

                                    // Found
                                    string tooltip = $"{table.TableType} : {table.TableName} ({table.Columns.Count} columns)";
                                    if (table.Columns.Count > 0)
                                    {
                                        // PK Columns
                                        List<DbColumn> pkColumns = table.Columns.Where(c => c.IsPrimaryKey).ToList();

                                        // Other Columns
                                        List<DbColumn> otherColumns = table.Columns.Where(c => !c.IsPrimaryKey).OrderBy(c => c.ColumnName).ToList();

                                        foreach (DbColumn column in pkColumns)
                                        {
                                            tooltip += Environment.NewLine + GetColumnDescription(column);
                                        }

                                        foreach (DbColumn column in otherColumns)
                                        {
                                            tooltip += Environment.NewLine + GetColumnDescription(column);
                                        }
                                    }

                                    e.Text = tooltip;

                                    // View image based on table type
                                    e.Image = table.TableType.ToUpperInvariant() == "TABLE" ? IntellisenseImages.Table : IntellisenseImages.View;
                                    break;

                                case SqlContext.ColumnName:
                                    // Find column in schema

                                    // Get table name from context
                                    List<string>? tableNames = GetCurrentTableContext();

                                    e.Image = IntellisenseImages.Column;

                                    if (tableNames.Count > 0)
                                    {
                                        // Looks up the hovered word among the columns of the
                                        // tables named in the whole query; the first match across
                                        // those tables wins.
                                        DbColumn column = databaseSchema.Where(t => tableNames.Contains(t.TableName, CaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase)).SelectMany(t => t.Columns).FirstOrDefault(c => c.ColumnName.Equals(lexem.Text, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));


                                        if (column != null)
                                        {
                                            e.Text = GetColumnDescription(column);

                                            if (column.IsPrimaryKey)
                                                e.Image = IntellisenseImages.Key;
                                        }
                                        else
                                        {
                                            e.Text = $"COLUMN : {lexem.Text}";

                                        }


                                    }
                                    else
                                    {
                                        e.Text = $"COLUMN : {lexem.Text}";

                                    }
                                    break;

                                case SqlContext.Keyword:
                                    e.Text = $"KEYWORD : {lexem.Text}";
                                    e.Image = IntellisenseImages.Keyword;
                                    break;

                                case SqlContext.Function:
                                    // Try to get function definition
                                    SqlFunctionDef? func = SqlFunctionCatalog.GetFunction(lexem.Text);
                                    if (func != null)
                                    {
                                        // Show function with parameters
                                        string paramString = "";
                                        if (func.Parameters != null && func.Parameters.Count > 0)
                                        {
                                            IEnumerable<string> paramNames = func.Parameters.Select(p => p.Name ?? "");
                                            paramString = "(" + string.Join(", ", paramNames) + ")";
                                        }
                                        else
                                        {
                                            paramString = "()";
                                        }

                                        e.Text = $"FUNCTION : {func.Name}{paramString}";
                                    }
                                    else
                                    {
                                        e.Text = $"FUNCTION : {lexem.Text}";
                                    }
                                    e.Image = IntellisenseImages.Function;
                                    break;

                                case SqlContext.General:
                                    e.Text = $"GENERAL : {lexem.Text}";
                                    e.Image = IntellisenseImages.Keyword;
                                    break;

                                case SqlContext.Variable:
                                    // The lexem text is taken to lack the '@', which sits in the
                                    // previous lexem, so it is added back for display.
                                    e.Text = $"VARIABLE : @{lexem.Text}";
                                    e.Image = IntellisenseImages.Variable;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Build column description with type and constraints
        /// </summary>
        private string GetColumnDescription(DbColumn column)
        {
            string description = column.ColumnName + " [" + column.DataType;

            // A length of zero or less is shown as MAX; no length leaves the type bare, e.g. "Name
            // [nvarchar (50)] [NOT NULL]".
            if (column.Length.HasValue)
            {
                if (column.Length.Value > 0)
                    description += $" ({column.Length})";
                else
                    description += " (MAX)";
            }

            description += "]";

            if (column.IsPrimaryKey)
                description += " [PK]";

            if (!column.AllowNull)
                description += " [NOT NULL]";

            return description;
        }
        /// <summary>
        /// Handle before context choice list opens
        /// Allows preventing the list from opening
        /// </summary>
        private void OnContextChoiceBeforeOpen(object sender, CancelEventArgs e)
        {
            try
            {
                ILexemLine line = editControl.GetLine(editControl.CurrentLine);
                int position = editControl.CurrentColumn;

                SqlContext context = AnalyzeCurrentContext(line, position);

                // Allow consumers to customize or cancel
                CustomIntellisenseEventArgs customArgs = new CustomIntellisenseEventArgs(context, line, position);
                CustomSuggestionRequested?.Invoke(this, customArgs);

                if (customArgs.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                // Cancel if no suggestions available
                e.Cancel = context == SqlContext.None;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }


        /// <summary>
        /// Handle context choice list opening - populate suggestions
        /// </summary>
        private void OnContextChoiceOpen(IContextChoiceController controller)
        {
            try
            {
                // Clear existing items
                controller.Items.Clear();

                ILexemLine currentLine = editControl.GetLine(editControl.CurrentLine);
                int position = editControl.CurrentColumn;

                // Analyze context
                SqlContext context = AnalyzeCurrentContext(currentLine, position);


                // A function name remembered from an earlier prompt turns a General context into
                // column suggestions while the caret is inside that function's arguments; outside
                // any prompt bracket the name is forgotten.
                if (EditControlHelper.GetCurrentContextPromptDropper(editControl) == null)
                {
                    contextPromptLexem = "";
                }

                if (!string.IsNullOrEmpty(contextPromptLexem) && context == SqlContext.General)
                {
                    context = SqlContext.ColumnName;
                }

                // Generate suggestions based on context
                switch (context)
                {
                    case SqlContext.TableName:
                        if (EnableTableSuggestions)
                            AddTableSuggestions(controller, currentLine);
                        break;

                    case SqlContext.ColumnName:
                        if (EnableColumnSuggestions)
                        {
                            List<string> tableNames = GetCurrentTableContext();
                            AddColumnSuggestions(controller, tableNames);

                            if (EnableKeywordSuggestions)
                            {
                                AddKeywordSuggestions(controller);
                                AddFunctionSuggestions(controller);
                            }

                            TableContextChanged?.Invoke(this, new TableContextEventArgs(tableNames));

                        }
                        break;

                    case SqlContext.Keyword:
                        if (EnableKeywordSuggestions)
                        {
                            AddKeywordSuggestions(controller);
                        }

                        // Columns are added in keyword context even when keyword suggestions are
                        // off, unless column suggestions are off.
                        if (EnableColumnSuggestions)
                        {
                            List<string> tableNames = GetCurrentTableContext();
                            AddColumnSuggestions(controller, tableNames);
                        }
                        break;

                    case SqlContext.Function:
                        AddFunctionSuggestions(controller);
                        break;

                    case SqlContext.General:
                        // In general context, offer everything
                        AddGeneralSuggestions(controller);
                        break;
                }


                // Allow custom suggestions via event
                CustomIntellisenseEventArgs customArgs = new CustomIntellisenseEventArgs(context, currentLine, position)
                {
                    Controller = controller
                };
                // The event fires after built-in items are added, so handlers can append to or
                // clear the filled list through Controller.
                CustomSuggestionRequested?.Invoke(this, customArgs);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }


        /// <summary>
        /// Handle when context choice or context prompt close and the result is known
        /// </summary>
        private void OnContextChoiceClose(IContextChoiceController controller, DialogResult result)
        {
            try
            {
                if (controller.SelectedItem != null)
                {
                    string toolTip = DataHandlerBase.CString(controller.SelectedItem.ToolTip);

                    // Check if selected item is a function that needs parameters
                    if (toolTip.StartsWith("SQL Function:"))
                    {
                        // Offset 14 is the length of "SQL Function: " including the trailing
                        // space, the prefix written by AddFunctionSuggestions.
                        string functionName = toolTip.Substring(14); // Remove "SQL Function: " prefix

                        // Insert function with parentheses and cursor inside
                        editControl.InsertText(editControl.CurrentLine, editControl.CurrentColumn, "()");

                        // Move cursor between parentheses
                        Point currentPos = new Point(editControl.CurrentColumn, editControl.CurrentLine);
                        editControl.CurrentPosition = new Point(currentPos.X - 1, currentPos.Y);
                    }
                }

                // Clear items
                controller.Items.Clear();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        #endregion


        #region Context Prompt Handlers:


        /// <summary>
        /// Handle before context prompt opens - determine if we should show prompts
        /// </summary>
        private void OnContextPromptBeforeOpen(object sender, CancelEventArgs e)
        {
            try
            {
                if (!EnableFunctionPrompts)
                {
                    e.Cancel = true;
                    return;
                }

                // Only show for known function names

                ILexemLine currentLine = editControl.GetLine(editControl.CurrentLine);

                string currentWord = GetCurrentWord(currentLine, editControl.CurrentColumn);
                SqlContext context = AnalyzeCurrentContext(currentLine, editControl.CurrentColumn);

                // When the caret sits just after the '(' dropper, the word under it is empty, so
                // the lookup steps back one and then two columns to reach the function name before
                // it.
                if (string.IsNullOrEmpty(currentWord))
                {
                    currentWord = GetCurrentWord(currentLine, editControl.CurrentColumn - 1);
                    if (string.IsNullOrEmpty(currentWord))
                    {
                        currentWord = GetCurrentWord(currentLine, editControl.CurrentColumn - 2);
                    }
                }

                if (!string.IsNullOrEmpty(currentWord))
                {
                    // Remembered across events: the prompt-open handler and the context-choice
                    // handler both read this value, and it is only overwritten by a non-empty
                    // word, so it keeps the last function name found until a choice list opens
                    // outside any prompt bracket.
                    contextPromptLexem = currentWord;
                }

                StringComparison comparison = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                // Cancels the prompt unless the word is a known function; an empty word matches
                // nothing and cancels.
                e.Cancel = !SqlFunctionHelpers.SqlFunctions.Any(f => f.Equals(currentWord, comparison));
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Handle context prompt opening - add parameter hints
        /// </summary>
        private void OnContextPromptOpen(object sender, ContextPromptUpdateEventArgs e)
        {
            if (!string.IsNullOrEmpty(contextPromptLexem))
            {
                AddFunctionPrompts(e, contextPromptLexem.ToUpper());
            }
        }

        /// <summary>
        /// Handle context prompt update - update active prompt item
        /// </summary>
        private void OnContextPromptUpdate(object sender, ContextPromptUpdateEventArgs e)
        {
            try
            {
                if (e.List.SelectedItem == null)
                    return;

                ConfigStack stack;
                IStackData dropper = EditControlHelper.GetCurrentDropperLexemConfigPair(editControl, out stack);

                if (dropper != null)
                {
                    IList lexems = editControl.GetLexemsInsideCurrentStack(false);

                    // No lexems inside the current stack closes the prompt, as does having no
                    // dropper below.
                    if (lexems == null)
                    {
                        e.CloseForm = true;
                        return;
                    }

                    // Count commas to determine parameter position
                    int commaCount = 0;
                    foreach (object lexemObj in lexems)
                    {
                        var lexem = lexemObj as ILexem;
                        if (lexem?.Text == ",")
                            commaCount++;
                    }

                    // Commas inside the current bracket stack select the parameter: in
                    // "SUBSTRING(a, 5," two commas highlight the third bolded item; more commas
                    // than bolded items clear the highlight instead of indexing past the end.
                    if (commaCount >= e.List.SelectedItem.BoldedItems.Count || commaCount < 0)
                    {
                        e.List.SelectedItem.BoldedItems.SelectedItem = null;
                    }
                    else
                    {
                        e.List.SelectedItem.BoldedItems.SelectedItem = e.List.SelectedItem.BoldedItems[commaCount];
                    }
                }
                else
                {
                    e.CloseForm = true;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        #endregion

        // === Context Analysis ===

        /// <summary>
        /// Analyze the current context to determine what type of suggestions to show
        /// </summary>
        private SqlContext AnalyzeCurrentContext(ILexemLine line, int position)
        {
            if (line == null)
                return SqlContext.None;

            // Upper-casing keeps the later keyword and function lookups uniform when case does not
            // matter; leftText is the part of the line before the caret, clipped to the line
            // length.
            string lineText = CaseSensitive ? EditControlHelper.GetTextFromLine(line) : EditControlHelper.GetTextFromLine(line).ToUpper();
            string leftText = lineText.Substring(0, Math.Min(position, lineText.Length));

            ILexem? currentLexem = line.FindLexemByColumn(position);
            string lexemText = currentLexem?.Text;

            // Keyword or function under the cursor
            if (!string.IsNullOrEmpty(lexemText))
            {
                if (SqlFunctionHelpers.SqlKeywords.Contains(lexemText.ToUpper()))
                    return SqlContext.Keyword;

                if (SqlFunctionHelpers.SqlFunctions.Contains(lexemText.ToUpper()))
                    return SqlContext.Function;
            }

            // Table after FROM or JOIN
            if (Regex.IsMatch(leftText, @"\b(FROM|JOIN)\s+\w*$", RegexOptions.IgnoreCase))
            {
                return SqlContext.TableName;
            }

            // Column after SELECT or WHERE, or qualified column access: table.
            if (Regex.IsMatch(leftText, @"\b(SELECT|WHERE)\s+[\w\s,]*\w*$", RegexOptions.IgnoreCase) || Regex.IsMatch(leftText, @"\.\w*$"))
            {
                return SqlContext.ColumnName;
            }

            // Inside aggregate functions: COUNT(
            string aggregateFunctions = string.Join("|", SqlFunctionHelpers.SqlFunctions_Aggregat);
            if (Regex.IsMatch(leftText, $@"\b({aggregateFunctions})\s*\(\s*([^)]*)?\)?$", RegexOptions.IgnoreCase))
            {
                return SqlContext.ColumnName;
            }

            // Inside string functions: SUBSTRING(
            string stringFunctions = string.Join("|", SqlFunctionHelpers.SqlFunctions_String);
            if (Regex.IsMatch(leftText, $@"\b({stringFunctions})\s*\(\s*[\w\s,]*\w*$", RegexOptions.IgnoreCase))
            {
                return SqlContext.ColumnName;
            }

            // Inside date functions: DATEADD(
            string dateFunctions = string.Join("|", SqlFunctionHelpers.SqlFunctions_Date);
            if (Regex.IsMatch(leftText, $@"\b({dateFunctions})\s*\(\s*[\w\s,]*\w*$", RegexOptions.IgnoreCase))
            {
                return SqlContext.ColumnName;
            }

            // Inside CAST/CONVERT
            if (Regex.IsMatch(leftText, @"\b(CAST|CONVERT)\s*\(\s*[\w\s,]*\w*$", RegexOptions.IgnoreCase))
            {
                return SqlContext.ColumnName;
            }

            // Generic function parameter context - check if we're in parentheses after a function name
            if (Regex.IsMatch(leftText, @"\w+\s*\(\s*[\w\s,]*\w*$", RegexOptions.IgnoreCase))
            {
                Match match = Regex.Match(leftText, @"\b(\w+)\s*\(\s*[\w\s,]*\w*$", RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    string potentialFunction = match.Groups[1].Value.ToUpper();
                    if (SqlFunctionHelpers.SqlFunctions.Contains(potentialFunction))
                    {
                        return SqlContext.ColumnName;
                    }
                }
            }

            // Function name followed by opening parenthesis
            if (Regex.IsMatch(leftText, @"\w+\($"))
            {
                return SqlContext.Function;
            }

            // Empty or starting a new word - suggest keywords
            if (Regex.IsMatch(leftText, @"^\s*\w*$") || Regex.IsMatch(leftText, @"\s\w*$"))
            {
                return SqlContext.Keyword;
            }

            // Variable indicator
            if (currentLexem != null)
            {
                ILexem prevLexem = EditControlHelper.GetPreviousLexem(line, currentLexem);
                if (prevLexem?.Text == "@")
                {
                    return SqlContext.Variable;
                }
            }

            // Anything unmatched, such as text after punctuation, falls back to General.
            return SqlContext.General;
        }


        /// <summary>
        /// Gets table names from current context (analyzes query from start)
        /// </summary>
        private List<string> GetCurrentTableContext()
        {
            return SqlFunctionHelpers.ExtractTablesFromSqlQuery(editControl.Text);
        }


        private string GetCurrentWord(ILexemLine line, int position)
        {
            if (line == null)
                return string.Empty;

            string lineText = EditControlHelper.GetTextFromLine(line);

            // Find word boundaries: position is the 1-based column, so the walk starts at the
            // character index of the caret.
            int start = Math.Max(position - 1, 0);
            int end = start;

            // Walks left and right from the position over letters and digits only, so underscores,
            // dots and '@' end the word; for "x COUNT(" at column 8 the word is "COUNT".
            while (start > 0 && char.IsLetterOrDigit(lineText[start - 1]))
                start--;

            while (end < lineText.Length && char.IsLetterOrDigit(lineText[end]))
                end++;

            return lineText.Substring(start, end - start);
        }




        // === Suggestion Generation ===

        /// <summary>
        /// Add table name suggestions to the intellisense list
        /// </summary>
        private void AddTableSuggestions(IContextChoiceController controller, ILexemLine? line)
        {
            StringComparer comparer = CaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

            // Bestimme, welche Spalten bereits in der Liste erwähnt werden
            List<string> mentionedColumns = new List<string>();
            IEnumerable<DbTable> tablesToShow;

            if (line == null)
            {
                tablesToShow = databaseSchema;
                mentionedColumns = new List<string>();
            }
            else
            {
                // Extrahiere Spalten aus der aktuellen Zeile
                string lineText = EditControlHelper.GetTextFromLine(line);
                mentionedColumns = ExtractColumnNamesFromLine(lineText);

                // With no columns found, or only "*", every table is listed; otherwise only tables
                // holding at least one mentioned column are shown, and their description lists the
                // matching columns.
                if (mentionedColumns.Any())
                {

                    // Wenn keine expliziten Spalten → Alle Tabellen zeigen
                    if (!mentionedColumns.Any() || (mentionedColumns.Count == 1 && mentionedColumns[0] == "*"))
                    {
                        tablesToShow = databaseSchema;
                        mentionedColumns = new List<string>();
                    }
                    else
                    {
                        // Filteriere Tabellen: Nur die zeigen, die mindestens eine der erwähnten Spalten enthalten
                        tablesToShow = databaseSchema.Where(table => table.Columns.Any(column => mentionedColumns.Contains(column.ColumnName, comparer)));
                    }
                }
                else
                {
                    tablesToShow = databaseSchema;
                }
            }

            // Zeige die gefilterten Tabellen
            foreach (DbTable table in tablesToShow.OrderBy(t => t.TableName, StringComparer.Create(CultureInfo.CurrentCulture, !CaseSensitive)))
            {
                // Erstelle eine aussagekräftige Beschreibung
                string description = $"{table.TableType}: {table.TableName} ({table.Columns.Count} columns)";
                if (mentionedColumns.Any())
                {
                    var foundColumns = table.Columns.Where(col => mentionedColumns.Contains(col.ColumnName, comparer)).Select(col => col.ColumnName);

                    description += " - Contains: " + string.Join(", ", foundColumns);
                }

                // Images are picked by the exact type string "TABLE"; any other type, including a
                // lower-case one, shows the view image.
                controller.Items.Add(table.TableName, description, table.TableType == "TABLE" ? controller.Images["Table"] : controller.Images["View"]);
            }
        }


        /// <summary>
        /// Extrahiert Spaltennamen aus SQL-Ausdrücken
        /// Z.B.: "SELECT * FROM Vehicle WHERE CSID = 123" → ["CSID"]
        /// Z.B.: "SELECT CSID, ChassisNr FROM Vehicle" → ["CSID", "ChassisNr"]
        /// </summary>
        private List<string> ExtractColumnNamesFromLine(string lineText)
        {
            List<string> columns = new List<string>();

            if (string.IsNullOrWhiteSpace(lineText))
                return columns;

            // Pattern 1: Extrahiere aus SELECT-Statement (case-insensitive)
            // "SELECT col1, col2 FROM" → [col1, col2]
            // "SELECT * FROM" → []
            string[] columnPatterns = new[]
            {
                // SELECT col1, col2, ... FROM
                @"\bSELECT\s+(.+?)(?:\s+FROM|\s*$)",
                // GROUP BY col1, col2
                @"\bGROUP\s+BY\s+(.+?)(?:\s+HAVING|\s+ORDER|\s*$)",
                // ORDER BY col1, col2
                @"\bORDER\s+BY\s+(.+?)(?:\s+ASC|\s+DESC|\s*$)",
                // Einfache Spalte ohne Alias: col1, col2, ...
                @"(?:^|,|\s)(\w+)(?=\s*,|\s+FROM|\s*$)"
            };

            foreach (string pattern in columnPatterns)
            {
                MatchCollection matches = Regex.Matches(lineText, pattern, RegexOptions.IgnoreCase);
                foreach (Match match in matches)
                {
                    if (match.Groups.Count > 1)
                    {
                        string columnList = match.Groups[1].Value;

                        // Splitte bei Kommas
                        string[] parts = columnList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (string part in parts)
                        {
                            string col = part.Trim();

                            // Entferne Aliase (AS ...)
                            col = CleanColumnName(col);

                            if (!string.IsNullOrWhiteSpace(col))
                            {
                                // Prüfe auf Duplikate (Case-sensitive oder nicht)
                                bool isDuplicate = columns.Contains(col, CaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);

                                // Prüfe auch auf SQL-Keywords und Datentypen
                                bool isKeyword = SqlFunctionHelpers.SqlKeywords.Contains(col);

                                if (!isDuplicate && !isKeyword)
                                {
                                    columns.Add(col);
                                }
                            }
                        }
                    }
                }
            }

            return columns;
        }


        /// <summary>
        /// Bereinigt einen Spaltennamen von Aliases, Funktionen und Whitespace
        /// Beispiele:
        /// - "CSID as ID" → "CSID"
        /// - "COUNT(CSID)" → "CSID"
        /// </summary>
        private string CleanColumnName(string rawColumn)
        {
            if (string.IsNullOrWhiteSpace(rawColumn))
                return string.Empty;

            // Entferne Aliases "AS ..."
            // Pattern: SPALTENNAME AS ALIAS → SPALTENNAME
            string aliasPattern = @"^(.+?)\s+(?:AS\s+)?\w+$";
            Match aliasMatch = Regex.Match(rawColumn, aliasPattern, RegexOptions.IgnoreCase);
            if (aliasMatch.Success)
            {
                rawColumn = aliasMatch.Groups[1].Value.Trim();
            }

            // Entferne Funktionen wie COUNT(), SUM(), ISNULL(), etc.
            // Pattern: FUNC(SPALTENNAME) → SPALTENNAME
            string functionPattern = @"^\w+\s*\(\s*(.+?)\s*\)$";
            Match funcMatch = Regex.Match(rawColumn, functionPattern);
            if (funcMatch.Success)
            {
                rawColumn = funcMatch.Groups[1].Value.Trim();

                // Spezialfall: COUNT(*) → leeren String
                if (rawColumn == "*")
                {
                    return string.Empty;
                }
            }

            // Entferne alles vor dem letzten Punkt (falls table.column)
            // z.B. "Vehicle.CSID" → "CSID"
            int lastDot = rawColumn.LastIndexOf('.');
            // Keeps the part after the last dot only when something follows it, so "Vehicle.CSID"
            // gives "CSID" and "Vehicle." is left whole and then rejected.
            if (lastDot >= 0 && lastDot < rawColumn.Length - 1)
            {
                rawColumn = rawColumn.Substring(lastDot + 1);
            }

            // Prüfe ob eine gültige Spalte übrig ist
            // Muss aus Buchstaben, Ziffern oder Unterstrichen bestehen
            if (Regex.IsMatch(rawColumn, @"^\w+$"))
            {
                return rawColumn;
            }

            // Spezialfall: SELECT * (soll durchgelassen werden, wird später gefiltert)
            if (rawColumn == "*")
            {
                return rawColumn;
            }

            return string.Empty;
        }


        /// <summary>
        /// Add column name suggestions to the intellisense list
        /// </summary>
        private void AddColumnSuggestions(IContextChoiceController controller, List<string> tableNames)
        {
            // With no tables found in the query, every column of the schema is offered once per
            // name.
            if (tableNames.Count == 0)
            {
                // Show all columns from all tables if no context
                AddColumnSuggestions(controller, "");
                return;
            }

            foreach (string tableName in tableNames)
            {
                AddColumnSuggestions(controller, tableName);
            }
        }

        /// <summary>
        /// Add column suggestions for a specific table
        /// </summary>
        private void AddColumnSuggestions(IContextChoiceController controller, string tableName)
        {
            StringComparer comparer = CaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

            if (string.IsNullOrEmpty(tableName))
            {
                // Show all columns from all tables, distinct by column name

                var distinctColumns = databaseSchema.SelectMany(table => table.Columns).GroupBy(col => col.ColumnName, comparer).Select(group => group.First());

                foreach (DbColumn column in distinctColumns.OrderBy(c => c.ColumnName, StringComparer.Create(CultureInfo.CurrentCulture, !CaseSensitive)))
                {
                    string description = GetColumnDescription(column);



                    controller.Items.Add(column.ColumnName, description, column.IsPrimaryKey ? controller.Images["Key"] : controller.Images["Column"]);
                }
            }
            else
            {
                // Show columns from specific table only

                var columnsFromTable = databaseSchema.Where(table => string.Equals(table.TableName, tableName, CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)).SelectMany(table => table.Columns.Select(col => new { TableName = table.TableName, Column = col }));

                foreach (var entry in columnsFromTable.OrderBy(x => x.Column.ColumnName, StringComparer.Create(CultureInfo.CurrentCulture, !CaseSensitive)))
                {
                    string description = GetColumnDescription(entry.Column);

                    controller.Items.Add(entry.Column.ColumnName, description, entry.Column.IsPrimaryKey ? controller.Images["Key"] : controller.Images["Column"]);
                }
            }
        }

        /// <summary>
        /// Add SQL keyword suggestions to the intellisense list
        /// </summary>
        private void AddKeywordSuggestions(IContextChoiceController controller)
        {
            StringComparer comparer = StringComparer.Create(CultureInfo.CurrentCulture, !CaseSensitive);
            foreach (string keyword in SqlFunctionHelpers.SqlKeywords.OrderBy(k => k, comparer))
            {
                controller.Items.Add(keyword, "SQL Keyword: " + keyword, controller.Images["Keyword"]);
            }
        }

        /// <summary>
        /// Add SQL function suggestions to the intellisense list
        /// </summary>
        private void AddFunctionSuggestions(IContextChoiceController controller)
        {
            StringComparer comparer = StringComparer.Create(CultureInfo.CurrentCulture, !CaseSensitive);
            foreach (string function in SqlFunctionHelpers.SqlFunctions.OrderBy(f => f, comparer))
            {
                controller.Items.Add(function, "SQL Function: " + function, controller.Images["Function"]);
            }
        }

        /// <summary>
        /// Add general suggestions (mix of everything)
        /// </summary>
        private void AddGeneralSuggestions(IContextChoiceController controller)
        {
            if (EnableKeywordSuggestions)
                AddKeywordSuggestions(controller);

            if (EnableTableSuggestions)
                AddTableSuggestions(controller, null);
        }



        // === Function Prompts ===

        /// <summary>
        /// Add function parameter hints
        /// </summary>
        private void AddFunctionPrompts(ContextPromptUpdateEventArgs e, string functionName)
        {
            // The name arrives upper-cased, so the cases are written in capitals; functions
            // without a case add no prompt.
            switch (functionName)
            {
                case "COUNT":
                    e.AddPrompt("COUNT(*)", AppStrings.COUNTDescription);
                    e.AddPrompt("COUNT(column_name)", AppStrings.COUNTColumnDescription);
                    e.AddPrompt("COUNT(DISTINCT column_name)", AppStrings.COUNTDISTINCTColumnDescription);
                    break;

                case "SUM":
                case "AVG":
                case "MIN":
                case "MAX":
                    // The description text carries a "{functionName}" placeholder that is replaced
                    // by plain string substitution, not by formatting.
                    e.AddPrompt($"{functionName}(column_name)", AppStrings.SQLFUNCTIONDescription.Replace("{functionName}", functionName));
                    break;

                case "SUBSTRING":
                    ContextPromptItem substringPrompt = e.AddPrompt("SUBSTRING(string, start, length)", "Extrahiert einen Teil einer Zeichenkette");
                    // Bolded ranges are start index and length in the prompt text: in
                    // "SUBSTRING(string, start, length)" index 10 with length 6 covers "string",
                    // 18/5 covers "start" and 25/6 covers "length". Changing the prompt text means
                    // recounting these offsets.
                    substringPrompt.BoldedItems.Add(10, 6, "Quellzeichenkette");
                    substringPrompt.BoldedItems.Add(18, 5, "Startposition");
                    substringPrompt.BoldedItems.Add(25, 6, "Anzahl Zeichen");
                    break;

                case "DATEADD":
                    ContextPromptItem dateaddPrompt = e.AddPrompt("DATEADD(datepart, number, date)", "Addiert einen Zeitraum zu einem Datum");
                    // In "DATEADD(datepart, number, date)" index 8 with length 8 is "datepart",
                    // 18/6 is "number" and 26/4 is "date".
                    dateaddPrompt.BoldedItems.Add(8, 8, "Datumsteil (YEAR, MONTH, DAY, etc.)");
                    dateaddPrompt.BoldedItems.Add(18, 6, "Anzahl");
                    dateaddPrompt.BoldedItems.Add(26, 4, "Ausgangsdatum");
                    break;

                case "CAST":
                    e.AddPrompt("CAST(expression AS data_type)", "Konvertiert einen Ausdruck zu einem anderen Datentyp");
                    break;

                case "CASE":
                    e.AddPrompt("CASE WHEN condition THEN result ELSE alternative END", "Bedingte Logik (IF-THEN-ELSE)");
                    break;
            }
        }


        // === Error Handling ===

        /// <summary>
        /// Handle errors silently
        /// </summary>
        private void HandleError(Exception ex)
        {
            // Log or handle silently to avoid disrupting user editing
            Console.WriteLine(ex.Message);
        }
    }
}
