using Syncfusion.Windows.Forms.Edit.Interfaces;
using System;

namespace RalviNor.SqlIntellisense
{
    /// <summary>
    /// Provides data for the CustomSuggestionRequested event.
    /// </summary>
    public class CustomIntellisenseEventArgs : EventArgs
    {
        /// <summary>
        /// The context being processed (e.g. TableName, ColumnName).
        /// </summary>
        public SqlContext Context { get; }

        /// <summary>
        /// The current line of SQL text.
        /// </summary>
        public ILexemLine CurrentLine { get; }

        /// <summary>
        /// The current cursor position in the line.
        /// </summary>
        public int CurrentPosition { get; }

        /// <summary>
        /// The controller to which any suggestions should be added.
        /// </summary>
        public IContextChoiceController Controller { get; set; }

        /// <summary>
        /// Set to true to cancel the default intellisense behavior.
        /// </summary>
        public bool Cancel { get; set; } = false;

        /// <summary>
        /// Internal, so only this assembly raises the event; Controller and Cancel stay settable
        /// for handlers, while Controller is left null here until assigned.
        /// </summary>
        internal CustomIntellisenseEventArgs(SqlContext context, ILexemLine currentLine, int currentPosition)
        {
            Context = context;
            CurrentLine = currentLine;
            CurrentPosition = currentPosition;
        }
    }
}
