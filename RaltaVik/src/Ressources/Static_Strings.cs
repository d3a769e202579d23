namespace RaltaVik.Ressources
{
    public class Static_Strings
    {
        public const string Version = "0.1.0"; // Version number of the builder
        public const string ProjectName = "DorreRel"; // Name of the project

        // Base name for generated MCP asseembly file
        public const string GeneratedBaseName = "DynamicMcpTools";
        // Generated MCP assembly name
        public const string GeneratedAssemblyName = "DalviVik";
        // Generated MCP assembly file name
        public const string GeneratedDllName = GeneratedAssemblyName + ".dll";

        /// <summary>
        /// The extension is stored without a leading dot, so callers must add the dot when building
        /// a file name.
        /// </summary>
        public static string JSONConfigExtension = "jcfg"; // Extension for JSON configuration files
    }  
}
