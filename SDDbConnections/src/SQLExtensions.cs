namespace ZallaFen
{
    /// <summary>
    /// Cleans SQL fragments that TableHandler builds when mbUseSqlValidation is set.
    /// </summary>
    public static class SQLExtensions
    {
        /// <summary>
        /// Takes an already formatted fragment ("'value'," or "Field='value'", quotes already
        /// doubled) and removes the comment markers and statement separators from it; quotes, "="
        /// and the trailing comma stay as they are.
        /// </summary>
        public static string SqlValidate(string sqlFragment)
        {
            if (string.IsNullOrEmpty(sqlFragment)) return sqlFragment;
            return sqlFragment.Replace("--", "").Replace("/*", "").Replace("*/", "").Replace(";", "");
        }
    }
}
