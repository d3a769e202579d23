using System.Collections.Generic;
using System;

namespace RalviNor.SqlIntellisense
{
    /// <summary>
    /// Provides the extracted table names when a specific context is detected.
    /// </summary>
    public class TableContextEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the list of table names extracted from the context.
        /// </summary>
        public List<string> TableNames { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableContextEventArgs"/> class.
        /// </summary>
        public TableContextEventArgs(List<string> tableNames)
        {
            // Keeps the caller's list itself rather than a copy, so later changes by either side
            // are seen by both; a null list is stored unchecked.
            TableNames = tableNames;
        }
    }
}
