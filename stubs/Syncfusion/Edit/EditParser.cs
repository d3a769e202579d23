// Stand-in for the commercial UI library's editor (EditControl), written from the callers:
// lexems and lines (the lexer) and the stack of open complex lexems at the caret.
using System;
using System.Collections;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;
using Syncfusion.Windows.Forms.Edit.Interfaces;

namespace Syncfusion.Windows.Forms.Edit.Implementation.Parser
{
    public class Lexem : ILexem
    {
        internal Lexem(string text, IConfigLexem config, int column, int offset) { Text = text; Config = config; Column = column; Offset = offset; }
        public string Text { get; }
        public IConfigLexem Config { get; }
        /// <summary>1-based column of the first character.</summary>
        public int Column { get; }
        /// <summary>Character offset in the document.</summary>
        internal int Offset { get; }
    }

    /// <summary>A line split into lexems: words, single whitespace or punctuation characters, strings and comments.</summary>
    public class LexemLine : ILexemLine
    {
        private readonly List<ILexem> lexems = new List<ILexem>();

        internal LexemLine(string text, IConfigLexem language, int offset)
        {
            LineLength = text.Length;
            int i = 0;
            while (i < text.Length)
            {
                int length;
                IConfigLexem config;
                if (IsWordChar(text[i]))
                {
                    length = 1;
                    while (i + length < text.Length && IsWordChar(text[i + length])) length++;
                    config = FindConfig(language, "");
                }
                else
                {
                    // The longest begin block found at this position wins; a simple entry with an end
                    // block (string, comment) runs to that end or to the end of the line.
                    ConfigLexem best = null;
                    foreach (IConfigLexem sub in language.SubLexems)
                    {
                        if (sub is ConfigLexem c && c.BeginBlock.Length > 0 && string.CompareOrdinal(text, i, c.BeginBlock, 0, c.BeginBlock.Length) == 0
                            && (best == null || c.BeginBlock.Length > best.BeginBlock.Length))
                            best = c;
                    }
                    length = best?.BeginBlock.Length ?? 1;
                    if (best != null && !best.IsComplex && !string.IsNullOrEmpty(best.EndBlock))
                    {
                        int end = text.IndexOf(best.EndBlock, i + length, StringComparison.Ordinal);
                        length = end < 0 ? text.Length - i : end + best.EndBlock.Length - i;
                    }
                    config = (IConfigLexem)best ?? FindConfig(language, "");
                }
                lexems.Add(new Lexem(text.Substring(i, length), config, i + 1, offset + i));
                i += length;
            }
        }

        private static readonly ConfigLexem fallback = new ConfigLexem("", "", Enums.FormatType.Default, false);

        private static IConfigLexem FindConfig(IConfigLexem language, string begin)
        {
            foreach (IConfigLexem sub in language.SubLexems)
                if (sub.IsEqualToBegin(begin)) return sub;
            return fallback;
        }

        internal static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

        public IList LineLexems => lexems;
        public int LineLength { get; }
        internal List<ILexem> Lexems => lexems;

        /// <summary>The lexem covering the 1-based column; null past the end of the line.</summary>
        public ILexem FindLexemByColumn(int column)
        {
            foreach (Lexem lexem in lexems)
                if (column >= lexem.Column && column < lexem.Column + lexem.Text.Length) return lexem;
            return null;
        }
    }

    public interface IStackData
    {
        IConfigLexem Config { get; }
        ILexem Lexem { get; }
    }

    public class StackData : IStackData
    {
        internal StackData(IConfigLexem config, ILexem lexem) { Config = config; Lexem = lexem; }
        public IConfigLexem Config { get; }
        public ILexem Lexem { get; }
    }

    /// <summary>Open complex lexems, innermost on top.</summary>
    public class ConfigStack : Stack<IStackData>
    {
    }
}
