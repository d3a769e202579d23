// Stand-in for the commercial UI library's editor (EditControl), written from the callers:
// choice-list items and images, parameter-prompt items with their bolded parameter ranges.
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Edit.Interfaces;

namespace Syncfusion.Windows.Forms.Edit.Implementation
{
    /// <summary>
    /// Plain in-memory models of the editor's choice list and parameter prompt: a choice controller
    /// holds its items and a name-keyed image set, and each prompt item carries bold ranges, one of
    /// which can be marked as selected. Nothing here draws anything or responds to input.
    /// </summary>
    public class NamedImage : INamedImage
    {
        public NamedImage(string name, Image image) { Name = name; Image = image; }
        public string Name { get; }
        public Image Image { get; internal set; }
    }

    /// <summary>Images by name; adding a name again replaces its image.</summary>
    public class NamedImagesCollection : INamedImagesCollection
    {
        private readonly Dictionary<string, NamedImage> images = new Dictionary<string, NamedImage>(StringComparer.Ordinal);

        public void AddImage(string name, Image image)
        {
            if (images.TryGetValue(name, out NamedImage existing)) existing.Image = image;
            else images[name] = new NamedImage(name, image);
        }

        public INamedImage this[string name] => images.TryGetValue(name, out NamedImage image) ? image : null;
    }

    public class ContextChoiceItem : IContextChoiceItem
    {
        public ContextChoiceItem(string text, string toolTip, INamedImage image) { Text = text; ToolTip = toolTip; Image = image; }
        public string Text { get; }
        public string ToolTip { get; }
        public INamedImage Image { get; }
        public override string ToString() => Text;
    }

    /// <summary>Items of the choice list, in the order added.</summary>
    public class ContextChoiceItemCollection : List<IContextChoiceItem>
    {
        public IContextChoiceItem Add(string text, string toolTip, INamedImage image)
        {
            ContextChoiceItem item = new ContextChoiceItem(text, toolTip, image);
            Add(item);
            return item;
        }
    }

    public class ContextChoiceController : IContextChoiceController
    {
        public ContextChoiceItemCollection Items { get; } = new ContextChoiceItemCollection();
        public INamedImagesCollection Images { get; } = new NamedImagesCollection();
        public IContextChoiceItem SelectedItem { get; internal set; }
    }

    /// <summary>A bolded range (character start and length) of a prompt's subject.</summary>
    public class ContextPromptBoldTextItem
    {
        public ContextPromptBoldTextItem(int start, int length, string description) { Start = start; Length = length; Description = description; }
        public int Start { get; }
        public int Length { get; }
        public string Description { get; }
    }

    public class ContextPromptBoldItemCollection : List<ContextPromptBoldTextItem>
    {
        /// <summary>The highlighted parameter; null highlights none.</summary>
        public ContextPromptBoldTextItem SelectedItem { get; set; }

        public ContextPromptBoldTextItem Add(int start, int length, string description)
        {
            ContextPromptBoldTextItem item = new ContextPromptBoldTextItem(start, length, description);
            Add(item);
            return item;
        }
    }

    /// <summary>One overload shown in the parameter prompt.</summary>
    public class ContextPromptItem
    {
        public ContextPromptItem(string subject, string description) { Subject = subject; Description = description; }
        public string Subject { get; }
        public string Description { get; }
        public ContextPromptBoldItemCollection BoldedItems { get; } = new ContextPromptBoldItemCollection();
    }

    public class ContextPromptCollection : List<ContextPromptItem>
    {
        public ContextPromptItem SelectedItem { get; set; }
    }
}
