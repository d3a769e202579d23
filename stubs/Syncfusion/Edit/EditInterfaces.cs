// Stand-in for the commercial UI library's editor (EditControl), written from the callers:
// the interfaces the SQL intellisense code reads (lexems, lines, language configuration, choice list).
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Edit.Implementation;

namespace Syncfusion.Windows.Forms.Edit.Interfaces
{
    /// <summary>Format of a configuration entry (name and font).</summary>
    public interface ISnippetFormat
    {
        string Name { get; }
        Font Font { get; set; }
    }

    /// <summary>One entry of the language configuration; SubLexems may be extended at run time.</summary>
    public interface IConfigLexem
    {
        IList<IConfigLexem> SubLexems { get; }
        string BeginBlock { get; }
        IConfigLexem ParentConfig { get; }
        ISnippetFormat Format { get; }
        bool DropContextChoiceList { get; }
        bool DropContextPrompt { get; }
        bool IsEqualToBegin(string text);
    }

    /// <summary>Root of a language configuration.</summary>
    public interface IConfigLanguage : IConfigLexem
    {
        string Name { get; }
    }

    /// <summary>A token of a line; the texts of a line's lexems join back to the line.</summary>
    public interface ILexem
    {
        string Text { get; }
        IConfigLexem Config { get; }
    }

    /// <summary>A parsed line (columns are 1-based).</summary>
    public interface ILexemLine
    {
        IList LineLexems { get; }
        int LineLength { get; }
        ILexem FindLexemByColumn(int column);
    }

    public interface INamedImage
    {
        string Name { get; }
        Image Image { get; }
    }

    public interface INamedImagesCollection
    {
        void AddImage(string name, Image image);
        INamedImage this[string name] { get; }
    }

    public interface IContextChoiceItem
    {
        string Text { get; }
        string ToolTip { get; }
        INamedImage Image { get; }
    }

    public interface IContextChoiceController
    {
        ContextChoiceItemCollection Items { get; }
        INamedImagesCollection Images { get; }
        IContextChoiceItem SelectedItem { get; }
    }
}
