// Stand-in for the commercial UI library's editor (EditControl), written from the callers:
// the language configuration (lexem entries with their dropper flags) and the configurator holding the SQL language.
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Interfaces;

namespace Syncfusion.Windows.Forms.Edit.Implementation.Config
{
    public class ConfigFormat : ISnippetFormat
    {
        public ConfigFormat(string name) { Name = name; }
        public string Name { get; }
        public Font Font { get; set; }
    }

    /// <summary>A lexem entry: begin/end block and the flags the editor reads live while typing.</summary>
    public class ConfigLexem : IConfigLexem
    {
        public ConfigLexem(string beginBlock, string endBlock, FormatType type, bool isComplex)
        {
            BeginBlock = beginBlock;
            EndBlock = endBlock;
            IsComplex = isComplex;
            Format = new ConfigFormat(type.ToString());
        }

        public IList<IConfigLexem> SubLexems { get; } = new List<IConfigLexem>();
        public string BeginBlock { get; }
        public string EndBlock { get; }
        public IConfigLexem ParentConfig { get; set; }
        public ISnippetFormat Format { get; internal set; }
        public bool DropContextChoiceList { get; set; }
        public bool DropContextPrompt { get; set; }
        public bool IsComplex { get; set; }

        public bool IsEqualToBegin(string text) => string.Equals(BeginBlock, text, StringComparison.Ordinal);
    }

    /// <summary>A language: root of the lexem entries, and its list of formats.</summary>
    public class ConfigLanguage : ConfigLexem, IConfigLanguage
    {
        private readonly List<ConfigFormat> formats = new List<ConfigFormat>();

        public ConfigLanguage(string name) : base("", "", FormatType.Default, false) { Name = name; }

        public string Name { get; }
        public int Count => formats.Count;
        public ConfigFormat this[int index] => formats[index];

        internal ConfigFormat AddFormat(string name)
        {
            ConfigFormat format = new ConfigFormat(name);
            formats.Add(format);
            return format;
        }

        internal ConfigLexem AddLexem(string begin, string end, ConfigFormat format)
        {
            ConfigLexem lexem = new ConfigLexem(begin, end, FormatType.Default, false) { ParentConfig = this, Format = format };
            SubLexems.Add(lexem);
            return lexem;
        }

        /// <summary>The SQL language: words, whitespace, punctuation, strings and comments.</summary>
        internal static ConfigLanguage CreateSql()
        {
            ConfigLanguage sql = new ConfigLanguage("SQL");
            ConfigFormat text = sql.AddFormat("Text");
            ConfigFormat op = sql.AddFormat("Operator");
            ConfigFormat str = sql.AddFormat("String");
            ConfigFormat comment = sql.AddFormat("Comment");
            foreach (string begin in new[] { " ", "\t", ".", ",", "@", ";", ")" })
                sql.AddLexem(begin, "", op);
            sql.AddLexem("(", ")", op);
            sql.AddLexem("'", "'", str);
            sql.AddLexem("--", "", comment);
            sql.AddLexem("", "", text); // words, numbers and other characters
            return sql;
        }
    }

    /// <summary>Holds the known languages; the SQL language is one instance per configurator.</summary>
    public class Config
    {
        private ConfigLanguage sql;

        internal ConfigLanguage Sql => sql ??= ConfigLanguage.CreateSql();

        /// <summary>"sql" (any case) gives the SQL language; other names give null.</summary>
        public IConfigLanguage GetLanguage(string name)
        {
            return string.Equals(name, "sql", StringComparison.OrdinalIgnoreCase) ? Sql : null;
        }
    }
}

namespace Syncfusion.Windows.Forms.Edit.Enums
{
    public enum KnownLanguages { MSSQL }

    public enum FormatType { Default }
}
