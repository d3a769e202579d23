// Stand-in for the commercial UI library's editor (EditControl), written from the callers:
// a RichTextBox with a line-number gutter, the lexem/line model, the choice list (opened by dropper
// lexems or Ctrl+Space, filtered while typing), the parameter prompt and hover tooltips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Implementation;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;
using Syncfusion.Windows.Forms.Edit.Implementation.Parser;
using Syncfusion.Windows.Forms.Edit.Interfaces;

namespace Syncfusion.Windows.Forms.Edit
{
    public delegate void ContextChoiceEventHandler(IContextChoiceController controller);
    public delegate void ContextChoiceCloseEventHandler(IContextChoiceController controller, DialogResult dialogResult);
    public delegate void ContextPromptUpdateEventHandler(object sender, ContextPromptUpdateEventArgs e);
    public delegate void UpdateTooltipEventHandler(object sender, UpdateTooltipEventArgs e);

    public enum ScrollMode { Immediate }

    public class ContextPromptUpdateEventArgs : EventArgs
    {
        public ContextPromptUpdateEventArgs(ContextPromptCollection list) { List = list; }
        public ContextPromptCollection List { get; }
        public bool CloseForm { get; set; }

        public ContextPromptItem AddPrompt(string subject, string description)
        {
            ContextPromptItem item = new ContextPromptItem(subject, description);
            List.Add(item);
            return item;
        }
    }

    public class UpdateTooltipEventArgs : EventArgs
    {
        public UpdateTooltipEventArgs(int x, int y) { X = x; Y = y; }
        public string Text { get; set; } = string.Empty;
        public Image Image { get; set; }
        public int X { get; }
        public int Y { get; }
    }

    /// <summary>Key combinations bound to editor commands.</summary>
    public class KeyBinder
    {
        internal readonly Dictionary<Keys, string> Bindings = new Dictionary<Keys, string>();
        /// <summary>
        /// Bindings are only recorded here: the editor acts on just the "Editor.ContextChoice"
        /// command, in OnTextBoxKeyDown, and ignores any other bound command, unlike the library's
        /// editor, which runs the command bound to the keys.
        /// </summary>
        public void BindToCommand(Keys keys, string command) => Bindings[keys] = command;
    }

    public class StatusBarPanelSettings
    {
        public int Width { get; set; }
    }

    public class StatusBarSettings
    {
        public StatusBarPanelSettings CoordsPanel { get; } = new StatusBarPanelSettings();
        public StatusBarPanelSettings EncodingPanel { get; } = new StatusBarPanelSettings();
        public StatusBarPanelSettings FileNamePanel { get; } = new StatusBarPanelSettings();
        public StatusBarPanelSettings InsertPanel { get; } = new StatusBarPanelSettings();
        public StatusBarPanelSettings StatusPanel { get; } = new StatusBarPanelSettings();
        public StatusBarPanelSettings TextPanel { get; } = new StatusBarPanelSettings();
        public Office2007Theme Offcie2007ColorScheme { get; set; }
        public Office2010Theme Offcie2010ColorScheme { get; set; }
        public Syncfusion.Windows.Forms.Tools.Controls.StatusBar.VisualStyle VisualStyle { get; set; }
    }

    /// <summary>Text editor with lexem model, choice list, parameter prompt and hover tooltips. Lines and columns are 1-based.</summary>
    public class EditControl : Control, ISupportInitialize
    {
        private readonly RichTextBox textBox = new RichTextBox();
        private readonly Gutter gutter = new Gutter();
        private readonly Panel choicePanel = new Panel();
        private readonly ListBox choiceList = new ListBox();
        private readonly InfoBox promptBox = new InfoBox();
        private readonly InfoBox tooltipBox = new InfoBox();
        private readonly System.Windows.Forms.Timer hoverTimer = new System.Windows.Forms.Timer { Interval = 600 };
        private readonly ContextChoiceController controller = new ContextChoiceController();
        private IConfigLanguage language;
        private int suppress;
        private string lastText = "";
        private int choiceStart = -1;
        private ContextPromptCollection prompt;
        private int promptDepth;
        private Point hoverPoint;

        public EditControl()
        {
            textBox.Dock = DockStyle.Fill;
            textBox.WordWrap = false;
            textBox.AcceptsTab = true;
            textBox.BorderStyle = BorderStyle.None;
            textBox.TextChanged += OnTextBoxTextChanged;
            textBox.KeyDown += OnTextBoxKeyDown;
            textBox.KeyUp += (s, e) => { if (choiceStart >= 0) UpdateChoiceFilter(); UpdatePrompt(); gutter.Invalidate(); };
            textBox.MouseDown += (s, e) => { tooltipBox.Visible = false; CancelChoice(); CloseContextPrompt(); };
            textBox.MouseMove += OnTextBoxMouseMove;
            textBox.MouseLeave += (s, e) => { hoverTimer.Stop(); tooltipBox.Visible = false; };
            textBox.VScroll += (s, e) => gutter.Invalidate();
            gutter.Owner = this;
            gutter.Dock = DockStyle.Left;
            choiceList.Dock = DockStyle.Fill;
            choiceList.BorderStyle = BorderStyle.None;
            choiceList.DrawMode = DrawMode.OwnerDrawFixed;
            choiceList.IntegralHeight = false;
            choiceList.DrawItem += OnChoiceListDrawItem;
            choiceList.DoubleClick += (s, e) => AcceptChoice(choiceList.SelectedItem as IContextChoiceItem);
            choicePanel.Padding = new Padding(1);
            choicePanel.Size = new Size(300, 200);
            choicePanel.Visible = false;
            choicePanel.Controls.Add(choiceList);
            hoverTimer.Tick += OnHoverTimerTick;
            Controls.Add(choicePanel);
            Controls.Add(promptBox);
            Controls.Add(tooltipBox);
            Controls.Add(textBox);
            Controls.Add(gutter);
        }

        #region Events

        public event CancelEventHandler ContextChoiceBeforeOpen;
        public event ContextChoiceEventHandler ContextChoiceOpen;
        public event ContextChoiceCloseEventHandler ContextChoiceClose;
        public event CancelEventHandler ContextPromptBeforeOpen;
        public event ContextPromptUpdateEventHandler ContextPromptOpen;
        public event ContextPromptUpdateEventHandler ContextPromptUpdate;
        public event UpdateTooltipEventHandler UpdateContextToolTip;

        #endregion

        #region Properties

        public override string Text
        {
            get => textBox.Text;
            set
            {
                CancelChoice();
                CloseContextPrompt();
                suppress++;
                textBox.Text = value ?? "";
                suppress--;
                lastText = textBox.Text;
            }
        }

        public Config Configurator { get; set; } = new Config();

        /// <summary>The active language; until a language is applied, the configurator's SQL language.</summary>
        public IConfigLanguage Language => language ?? Configurator.Sql;

        public KeyBinder KeyBinder { get; } = new KeyBinder();
        public IContextChoiceController ContextChoiceController => controller;

        public bool AutoCompleteSingleLexem { get; set; }
        public bool FilterAutoCompleteItems { get; set; }
        public bool ShowContextTooltip { get; set; }

        public bool ShowLineNumbers { get => gutter.Visible; set => gutter.Visible = value; }
        public Font LineNumbersFont { get => gutter.Font; set { gutter.Font = value; gutter.UpdateWidth(); } }
        public Color LineNumbersColor { get => gutter.ForeColor; set => gutter.ForeColor = value; }
        /// <summary>
        /// This and the next two fonts are stored only: this stub has no user margin, column guides
        /// or word-wrap column to draw, so they are never read, unlike the library's editor, which
        /// measures and draws those parts with them.
        /// </summary>
        public Font UserMarginTextFont { get; set; }
        public Font ColumnGuidesMeasuringFont { get; set; }
        public Font WordWrapColumnMeasuringFont { get; set; }

        public Font ContextChoiceFont { get => choiceList.Font; set { choiceList.Font = value; choiceList.ItemHeight = Math.Max(18, value.Height + 2); } }
        public Size ContextChoiceSize { get => choicePanel.Size; set => choicePanel.Size = value; }
        public Color ContextChoiceBackColor { get => choiceList.BackColor; set => choiceList.BackColor = value; }
        public Color ContextChoiceForeColor { get => choiceList.ForeColor; set => choiceList.ForeColor = value; }
        public Color ContextChoiceBorderColor { get => choicePanel.BackColor; set => choicePanel.BackColor = value; }

        // Designer settings that are kept but have no effect here.
        public bool AllowZoom { get; set; }
        public Color ChangedLinesMarkingLineColor { get; set; }
        public Size CodeSnipptSize { get; set; }
        public Syncfusion.Drawing.BrushInfo ContextPromptBackgroundBrush { get; set; }
        public Syncfusion.Drawing.BrushInfo ContextTooltipBackgroundBrush { get; set; }
        public Color IndicatorMarginBackColor { get; set; }
        public bool LikeVisualStudioSearch { get; set; }
        public int MarkerAreaWidth { get; set; }
        public bool RenderRightToLeft { get; set; }
        public bool SaveOnClose { get; set; }
        public Point ScrollPosition { get; set; }
        public Color SelectionTextColor { get; set; }
        public bool ShowEndOfLine { get; set; }
        public bool ShowHorizontalSplitters { get; set; }
        public bool ShowVerticalSplitters { get; set; }
        public StatusBarSettings StatusBarSettings { get; } = new StatusBarSettings();
        public bool UseXPStyleBorder { get; set; }
        public int VisualColumn { get; set; }
        public ScrollMode VScrollMode { get; set; }
        public float ZoomFactor { get; set; } = 1F;

        public void BeginInit() { }
        public void EndInit() { }

        #endregion

        #region Language

        public void ApplyConfiguration(KnownLanguages knownLanguage) => ApplyConfiguration(Configurator.Sql);

        /// <summary>Makes the language active; a font set on its first format becomes the text font.</summary>
        public void ApplyConfiguration(IConfigLanguage configLanguage)
        {
            language = configLanguage;
            if (configLanguage is ConfigLanguage lang && lang.Count > 0 && lang[0].Font != null)
            {
                textBox.Font = lang[0].Font;
                gutter.UpdateWidth();
            }
            gutter.Invalidate();
        }

        #endregion

        #region Lines, caret and stack

        private int Caret => Math.Min(textBox.SelectionStart, textBox.Text.Length);

        private static int LineStart(string text, int line)
        {
            int start = 0;
            for (int i = 1; i < line; i++)
            {
                start = text.IndexOf('\n', start) + 1;
                if (start == 0) return -1;
            }
            return start;
        }

        private static string LineText(string text, int start)
        {
            int end = text.IndexOf('\n', start);
            return (end < 0 ? text.Substring(start) : text.Substring(start, end - start)).TrimEnd('\r');
        }

        public int CurrentLine
        {
            get
            {
                string text = textBox.Text;
                int caret = Caret, line = 1;
                for (int i = 0; i < caret; i++) if (text[i] == '\n') line++;
                return line;
            }
        }

        public int CurrentColumn => Caret - (Caret == 0 ? 0 : textBox.Text.LastIndexOf('\n', Caret - 1) + 1) + 1;

        /// <summary>X is the column, Y the line.</summary>
        public Point CurrentPosition
        {
            get => new Point(CurrentColumn, CurrentLine);
            set
            {
                string text = textBox.Text;
                int start = LineStart(text, value.Y);
                if (start < 0) return;
                textBox.Select(start + Math.Max(0, Math.Min(value.X - 1, LineText(text, start).Length)), 0);
                UpdatePrompt();
            }
        }

        public ILexemLine GetLine(int line)
        {
            string text = textBox.Text;
            int start = line < 1 ? -1 : LineStart(text, line);
            return start < 0 ? null : new LexemLine(LineText(text, start), Language, start);
        }

        public ILexemLine CurrentLineInstance => GetLine(CurrentLine);

        /// <summary>Inserts text at the position; the caret ends after it.</summary>
        public void InsertText(int line, int column, string text)
        {
            string all = textBox.Text;
            int start = LineStart(all, line);
            if (start < 0) return;
            int index = start + Math.Max(0, Math.Min(column - 1, LineText(all, start).Length));
            suppress++;
            textBox.Select(index, 0);
            textBox.SelectedText = text;
            textBox.Select(index + text.Length, 0);
            suppress--;
            lastText = textBox.Text;
        }

        /// <summary>Client point to (X = column of the character there, Y = line); Y is 0 when no text is there.</summary>
        public Point PointToVirtualPosition(Point point)
        {
            string text = textBox.Text;
            if (text.Length == 0) return Point.Empty;
            int index = textBox.GetCharIndexFromPosition(new Point(point.X - textBox.Left, point.Y - textBox.Top));
            if (index < 0) return Point.Empty;
            int line = 1, start = 0;
            for (int i = 0; i < index && i < text.Length; i++) if (text[i] == '\n') { line++; start = i + 1; }
            return new Point(index - start + 1, line);
        }

        private sealed class Frame
        {
            public StackData Data;
            public readonly List<ILexem> Inside = new List<ILexem>();
        }

        /// <summary>Open complex lexems before the caret, outermost first, each with the lexems after its opening.</summary>
        private List<Frame> ScanStack()
        {
            List<Frame> frames = new List<Frame>();
            string text = textBox.Text;
            int caret = Caret;
            for (int line = 1, start = 0; start >= 0 && start <= caret; line++, start = LineStart(text, line))
            {
                foreach (Lexem lexem in new LexemLine(LineText(text, start), Language, start).Lexems)
                {
                    if (lexem.Offset + lexem.Text.Length > caret) break;
                    Frame top = frames.Count > 0 ? frames[frames.Count - 1] : null;
                    if (top != null && lexem.Text == ((ConfigLexem)top.Data.Config).EndBlock)
                        frames.RemoveAt(frames.Count - 1);
                    else if (lexem.Config is ConfigLexem { IsComplex: true } && !string.IsNullOrEmpty(((ConfigLexem)lexem.Config).EndBlock))
                        frames.Add(new Frame { Data = new StackData(lexem.Config, lexem) });
                    else
                        top?.Inside.Add(lexem);
                }
            }
            return frames;
        }

        /// <summary>A new stack of the complex lexems open at the caret, innermost on top.</summary>
        public ConfigStack GetCurrentStack()
        {
            ConfigStack stack = new ConfigStack();
            foreach (Frame frame in ScanStack()) stack.Push(frame.Data);
            return stack;
        }

        /// <summary>Lexems after the innermost open complex lexem up to the caret; null outside any.</summary>
        public IList GetLexemsInsideCurrentStack(bool includeSubBlocks)
        {
            // includeSubBlocks is ignored: lexems of a bracket pair opened and closed after the
            // innermost open one never reach its Inside list, so they are not returned even when
            // true is passed, unlike the library, where that argument asks for them.
            List<Frame> frames = ScanStack();
            return frames.Count == 0 ? null : new ArrayList(frames[frames.Count - 1].Inside);
        }

        private Point CaretClientPoint(int index)
        {
            Point p = index > 0 ? textBox.GetPositionFromCharIndex(index - 1) : new Point(0, 0);
            if (index > 0 && textBox.Text[index - 1] != '\n')
                p.X += TextRenderer.MeasureText(textBox.Text[index - 1].ToString(), textBox.Font, Size.Empty, TextFormatFlags.NoPadding).Width;
            else if (index > 0)
                p = new Point(0, p.Y + textBox.Font.Height);
            return new Point(p.X + textBox.Left, p.Y + textBox.Top + textBox.Font.Height + 2);
        }

        #endregion

        #region Typing

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            string text = textBox.Text, old = lastText;
            lastText = text;
            gutter.Invalidate();
            if (suppress > 0) return;
            int caret = Caret;
            if (text.Length == old.Length + 1 && caret > 0 && string.CompareOrdinal(text, 0, old, 0, caret - 1) == 0
                && string.CompareOrdinal(text, caret, old, caret - 1, text.Length - caret) == 0)
                OnCharTyped(text[caret - 1]);
            else if (choiceStart >= 0)
                UpdateChoiceFilter();
            UpdatePrompt();
        }

        /// <summary>A typed character: filters an open list, or opens the list or prompt when its lexem is a dropper.</summary>
        private void OnCharTyped(char c)
        {
            if (choiceStart >= 0)
            {
                if (LexemLine.IsWordChar(c))
                {
                    UpdateChoiceFilter();
                    return;
                }
                CancelChoice();
            }
            ILexem lexem = CurrentLineInstance?.FindLexemByColumn(CurrentColumn - 1);
            if (lexem == null) return;
            if (lexem.Config.DropContextChoiceList)
                ShowContextChoice(false);
            else if (lexem.Config.DropContextPrompt)
                ShowContextPrompt();
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            tooltipBox.Visible = false;
            if (KeyBinder.Bindings.TryGetValue(e.KeyData, out string command) && command == "Editor.ContextChoice")
            {
                e.Handled = e.SuppressKeyPress = true;
                CancelChoice();
                ShowContextChoice(true);
                return;
            }
            if (choicePanel.Visible)
            {
                int index = choiceList.SelectedIndex, count = choiceList.Items.Count;
                switch (e.KeyCode)
                {
                    case Keys.Up: index--; break;
                    case Keys.Down: index++; break;
                    case Keys.PageUp: index -= 10; break;
                    case Keys.PageDown: index += 10; break;
                    case Keys.Enter:
                    case Keys.Tab:
                        AcceptChoice(choiceList.SelectedItem as IContextChoiceItem);
                        e.Handled = e.SuppressKeyPress = true;
                        return;
                    case Keys.Escape:
                        CancelChoice();
                        e.Handled = e.SuppressKeyPress = true;
                        return;
                    default: return;
                }
                choiceList.SelectedIndex = Math.Max(0, Math.Min(count - 1, index));
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (prompt != null && e.KeyCode == Keys.Escape)
            {
                CloseContextPrompt();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region Context choice

        private void ShowContextChoice(bool byCommand)
        {
            CancelEventArgs before = new CancelEventArgs();
            ContextChoiceBeforeOpen?.Invoke(this, before);
            if (before.Cancel) return;
            controller.SelectedItem = null;
            ContextChoiceOpen?.Invoke(controller);
            if (controller.Items.Count == 0) return;

            string text = textBox.Text;
            choiceStart = Caret;
            while (choiceStart > 0 && LexemLine.IsWordChar(text[choiceStart - 1])) choiceStart--;
            if (byCommand && AutoCompleteSingleLexem)
            {
                List<IContextChoiceItem> matches = Matches(text.Substring(choiceStart, Caret - choiceStart));
                if (matches.Count == 1)
                {
                    AcceptChoice(matches[0]);
                    return;
                }
            }
            UpdateChoiceFilter();
        }

        private List<IContextChoiceItem> Matches(string prefix)
        {
            return controller.Items.Where(i => (i.Text ?? "").StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Narrows the open list to the word typed since it opened; leaving that word cancels it.</summary>
        private void UpdateChoiceFilter()
        {
            string text = textBox.Text;
            int caret = Caret;
            if (caret < choiceStart || choiceStart > text.Length || Enumerable.Range(choiceStart, caret - choiceStart).Any(i => !LexemLine.IsWordChar(text[i])))
            {
                CancelChoice();
                return;
            }
            string prefix = text.Substring(choiceStart, caret - choiceStart);
            List<IContextChoiceItem> matches = Matches(prefix);
            List<IContextChoiceItem> shown = FilterAutoCompleteItems ? matches : controller.Items.ToList();
            if (shown.Count == 0)
            {
                choicePanel.Visible = false;
                return;
            }
            choiceList.BeginUpdate();
            choiceList.Items.Clear();
            choiceList.Items.AddRange(shown.Cast<object>().ToArray());
            choiceList.SelectedIndex = matches.Count > 0 ? shown.IndexOf(matches[0]) : 0;
            choiceList.EndUpdate();
            Point p = CaretClientPoint(choiceStart);
            if (promptBox.Visible && promptBox.Top >= p.Y) p.Y = promptBox.Bottom;
            choicePanel.Location = new Point(Math.Max(0, Math.Min(p.X, Width - choicePanel.Width)), Math.Max(0, Math.Min(p.Y, Height - choicePanel.Height)));
            choicePanel.Visible = true;
            choicePanel.BringToFront();
        }

        /// <summary>Replaces the typed word with the item, then reports it as the selected item.</summary>
        private void AcceptChoice(IContextChoiceItem item)
        {
            if (item == null || choiceStart < 0) return;
            int caret = Caret;
            suppress++;
            textBox.Select(choiceStart, Math.Max(0, caret - choiceStart));
            textBox.SelectedText = item.Text;
            suppress--;
            lastText = textBox.Text;
            choicePanel.Visible = false;
            choiceStart = -1;
            controller.SelectedItem = item;
            ContextChoiceClose?.Invoke(controller, DialogResult.OK);
            textBox.Focus();
            UpdatePrompt();
        }

        private void CancelChoice()
        {
            if (choiceStart < 0) return;
            choicePanel.Visible = false;
            choiceStart = -1;
            controller.SelectedItem = null;
            ContextChoiceClose?.Invoke(controller, DialogResult.Cancel);
        }

        private void OnChoiceListDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            IContextChoiceItem item = (IContextChoiceItem)choiceList.Items[e.Index];
            int size = e.Bounds.Height - 2;
            if (item.Image?.Image != null)
                e.Graphics.DrawImage(item.Image.Image, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 1, size, size));
            bool selected = (e.State & DrawItemState.Selected) != 0;
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(e.Bounds.X + size + 6, e.Bounds.Y + 1), selected ? SystemColors.HighlightText : choiceList.ForeColor);
        }

        #endregion

        #region Context prompt

        private void ShowContextPrompt()
        {
            CloseContextPrompt();
            CancelEventArgs before = new CancelEventArgs();
            ContextPromptBeforeOpen?.Invoke(this, before);
            if (before.Cancel) return;
            ContextPromptUpdateEventArgs args = new ContextPromptUpdateEventArgs(new ContextPromptCollection());
            ContextPromptOpen?.Invoke(this, args);
            if (args.List.Count == 0 || args.CloseForm) return;
            args.List.SelectedItem = args.List[0];
            prompt = args.List;
            promptDepth = ScanStack().Count;
            UpdatePrompt();
        }

        /// <summary>Lets the handlers follow the caret; leaving the bracket or CloseForm closes the prompt.</summary>
        private void UpdatePrompt()
        {
            if (prompt == null) return;
            if (ScanStack().Count < promptDepth)
            {
                CloseContextPrompt();
                return;
            }
            ContextPromptUpdateEventArgs args = new ContextPromptUpdateEventArgs(prompt);
            ContextPromptUpdate?.Invoke(this, args);
            if (args.CloseForm || prompt.SelectedItem == null)
            {
                CloseContextPrompt();
                return;
            }
            ContextPromptItem item = prompt.SelectedItem;
            ContextPromptBoldTextItem bold = item.BoldedItems.SelectedItem;
            promptBox.Image = null;
            promptBox.Lines = new[] { item.Subject, item.Description, bold?.Description }.Where(l => !string.IsNullOrEmpty(l)).ToArray();
            promptBox.BoldStart = bold?.Start ?? -1;
            promptBox.BoldLength = bold?.Length ?? 0;
            Point below = CaretClientPoint(Caret);
            promptBox.ShowAt(below, below.Y - textBox.Font.Height - 2, true);
            if (choicePanel.Visible && promptBox.Top >= below.Y) choicePanel.Top = promptBox.Bottom;
        }

        private void CloseContextPrompt()
        {
            prompt = null;
            promptBox.Visible = false;
        }

        #endregion

        #region Tooltip

        private void OnTextBoxMouseMove(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X + textBox.Left, e.Y + textBox.Top);
            if (p == hoverPoint) return;
            hoverPoint = p;
            tooltipBox.Visible = false;
            hoverTimer.Stop();
            hoverTimer.Start();
        }

        private void OnHoverTimerTick(object sender, EventArgs e)
        {
            hoverTimer.Stop();
            if (!ShowContextTooltip || choicePanel.Visible) return;
            UpdateTooltipEventArgs args = new UpdateTooltipEventArgs(hoverPoint.X, hoverPoint.Y);
            UpdateContextToolTip?.Invoke(this, args);
            if (string.IsNullOrEmpty(args.Text)) return;
            tooltipBox.Image = args.Image;
            tooltipBox.Lines = args.Text.Replace("\r\n", "\n").Split('\n');
            tooltipBox.BoldStart = -1;
            tooltipBox.ShowAt(new Point(hoverPoint.X, hoverPoint.Y + 20), hoverPoint.Y - 4, false);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) hoverTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Line numbers beside the text.</summary>
        private sealed class Gutter : Control
        {
            public EditControl Owner;

            public Gutter()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                ForeColor = Color.Teal;
                Width = 40;
            }

            public void UpdateWidth() => Width = TextRenderer.MeasureText("0000", Font).Width + 8;

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(BackColor);
                RichTextBox box = Owner.textBox;
                string text = box.Text;
                int lineHeight = box.Font.Height;
                for (int line = 1, start = 0; start >= 0; line++, start = LineStart(text, line))
                {
                    int y = start < text.Length ? box.GetPositionFromCharIndex(start).Y
                        : start == 0 ? 0 : box.GetPositionFromCharIndex(start - 1).Y + lineHeight;
                    if (y > Height) break;
                    if (y + lineHeight >= 0)
                        TextRenderer.DrawText(e.Graphics, line.ToString(), Font, new Rectangle(0, y + box.Top, Width - 4, lineHeight), ForeColor, TextFormatFlags.Right);
                }
            }
        }

        /// <summary>Painted box for the parameter prompt and the hover tooltip: image, lines, one bolded range on the first line.</summary>
        private sealed class InfoBox : Control
        {
            public Image Image;
            public string[] Lines = new string[0];
            public int BoldStart = -1, BoldLength;

            public InfoBox()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = SystemColors.Info;
                ForeColor = SystemColors.InfoText;
                Visible = false;
            }

            private static readonly StringFormat Format = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap };

            private int ImageSize => Image == null ? 0 : Math.Min(40, Math.Max(16, Font.Height * 2));

            /// <summary>Shows the box at p, or with its bottom at 'above' when preferred (or when p has no room).</summary>
            public void ShowAt(Point p, int above, bool preferAbove)
            {
                using (Font bold = new Font(Font, FontStyle.Bold))
                using (Graphics g = CreateGraphics())
                {
                    int width = (int)Lines.Select(l => g.MeasureString(l, bold, int.MaxValue, Format).Width).DefaultIfEmpty(0).Max();
                    Size = new Size(width + ImageSize + 12, Math.Max(Lines.Length * Font.Height, ImageSize) + 8);
                }
                Control parent = Parent;
                bool up = preferAbove ? above - Height >= 0 : p.Y + Height > parent.Height;
                Location = new Point(Math.Max(0, Math.Min(p.X, parent.Width - Width)), up ? Math.Max(0, above - Height) : p.Y);
                Visible = true;
                BringToFront();
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(BackColor);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                if (Image != null) g.DrawImage(Image, new Rectangle(4, 4, ImageSize, ImageSize));
                int x = ImageSize + 6;
                using (Brush brush = new SolidBrush(ForeColor))
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    for (int i = 0; i < Lines.Length; i++)
                    {
                        string line = Lines[i];
                        int y = 4 + i * Font.Height;
                        if (i > 0 || BoldStart < 0 || BoldStart + BoldLength > line.Length)
                        {
                            g.DrawString(line, Font, brush, x, y, Format);
                            continue;
                        }
                        float px = x;
                        foreach ((string part, Font font) in new[] { (line.Substring(0, BoldStart), Font), (line.Substring(BoldStart, BoldLength), bold), (line.Substring(BoldStart + BoldLength), Font) })
                        {
                            g.DrawString(part, font, brush, px, y, Format);
                            px += g.MeasureString(part, font, int.MaxValue, Format).Width;
                        }
                    }
                }
            }
        }
    }
}
