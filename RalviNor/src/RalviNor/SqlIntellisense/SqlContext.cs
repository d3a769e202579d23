namespace RalviNor.SqlIntellisense
{
    /// <summary>
    /// SQL context for intellisense.
    /// </summary>
    public enum SqlContext
    {
        /// <summary>
        /// Default value when no context applies.
        /// </summary>
        None,
        Keyword,
        TableName,
        ColumnName,
        Function,
        Variable,
        General
    }
}
