/*
 * Keeps SQL function definitions (name, typed parameters, category) read from a JSON resource
 * embedded in the running assembly, and answers lookups against them. Load or LoadBackground must
 * run first; until then every query returns null or an empty result. Each load replaces the whole
 * list, and queries read whichever list is current.
 */
using System.Data;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace LanveLin
{
    public class SqlParameterDef
    {
        public string Name { get; set; } = "";
        public DbType Type { get; set; } = DbType.String;
    }

    public class SqlFunctionDef
    {
        public string Name { get; set; } = "";
        public List<SqlParameterDef> Parameters { get; set; } = new();
        public SqlFunctionCategory Category { get; set; } = SqlFunctionCategory.Other;
    }

    public static class SqlFunctionCatalog
    {
        /// <summary>
        /// Starts empty so that queries made before a load return nothing rather than failing.
        /// </summary>
        private static List<SqlFunctionDef> _functions = new();
        public static IReadOnlyList<SqlFunctionDef> Functions => _functions;

        public static event EventHandler? Loaded;

        public static void Load(string resourceName = "LanveLin.Resources.functions.json")
        {
            var assembly = Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null) throw new FileNotFoundException($"Resource {resourceName} not found.");
                using (var reader = new StreamReader(stream))
                {
                    var json = reader.ReadToEnd();
                    // The enum converter lets the JSON give Category and parameter Type as enum
                    // names, such as "String".
                    var options = new JsonSerializerOptions
                    {
                        Converters = { new JsonStringEnumConverter() }
                    };
                    // A JSON literal null deserializes to null, so this falls back to an empty
                    // list.
                    _functions = JsonSerializer.Deserialize<List<SqlFunctionDef>>(json, options) ?? new();
                }
            }
        }

        public static void LoadBackground(string resourceName = "LanveLin.Resources.functions.json")
        {
            Task.Run(() =>
            {
                try
                {
                    Load(resourceName);
                    // Loaded is raised on the worker thread with a null sender, and only after a
                    // successful load; a failure is just written to standard error.
                    Loaded?.Invoke(null, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"Error loading SQL functions: {ex.Message}");
                }
            });
        }

        public static SqlFunctionDef? GetFunction(string name)
        {
            // Matching ignores case, so "count" finds "COUNT"; with duplicate names, the first
            // entry in the JSON wins.
            return _functions.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static SqlFunctionDef? GetFunction(string name, SqlFunctionCategory category)
        {
            return _functions.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && f.Category == category);
        }

        public static List<SqlFunctionDef> GetFunctionList(SqlFunctionCategory category)
        {
            return _functions.Where(f => f.Category == category).ToList();
        }

        public static List<string> GetList(SqlFunctionCategory category)
        {
            return _functions.Where(f => f.Category == category).Select(f => f.Name).ToList();
        }

        public static Dictionary<SqlFunctionCategory, List<string>> GetAllGroupedByCategory()
        {
            // Only categories with at least one function appear as keys.
            return _functions.GroupBy(f => f.Category)
                             .ToDictionary(g => g.Key, g => g.Select(f => f.Name).ToList());
        }
    }
}
