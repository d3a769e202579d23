namespace LanveLin
{
    /// <summary>
    /// Category of a SQL function in the function catalog (functions.json: "Category").
    /// </summary>
    public enum SqlFunctionCategory
    {
        Aggregate,
        String,
        Date,
        Math,
        Conversion,
        Other
    }
}
