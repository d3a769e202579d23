/*
 * Serves the program's texts as static string properties, each looked up by key on demand in one
 * shared ResourceManager. The manager is created on first use and kept in a static field. The
 * culture kept in another static field applies to every lookup made after it is set, so switching
 * language needs only a new Culture before the texts are read again. Texts already read are plain
 * strings and do not change with it.
 */
using System.Globalization;
using System.Resources;

namespace SDTranslation.Strings
{
    /// <summary>
    /// Texts of the program, read from AppStrings.resx (English, neutral) and its satellites
    /// (AppStrings.de.resx). The resources also hold the designer texts that
    /// FormHelpers.TranslateForm looks up as keys, which have no property here.
    /// </summary>
    public class AppStrings
    {
        /// <summary>
        /// Null until ResourceManager is first read; the ??= then stores the instance that every
        /// property uses. The base name must match the embedded resource name of AppStrings.resx,
        /// or lookups throw MissingManifestResourceException once no neutral resources are found.
        /// </summary>
        private static ResourceManager? resourceMan;
        /// <summary>
        /// Passed as the culture argument of every GetString call below. While it is null,
        /// ResourceManager takes the calling thread's CurrentUICulture at each call, so the same
        /// property can give different texts on threads with different UI cultures.
        /// </summary>
        private static CultureInfo? resourceCulture;

        /// <summary>
        /// The ResourceManager of these texts; GetString returns null for a missing key.
        /// </summary>
        public static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("SDTranslation.Strings.AppStrings", typeof(AppStrings).Assembly);

        /// <summary>
        /// Culture of every property below; null means the thread's CurrentUICulture.
        /// </summary>
        public static CultureInfo? Culture
        {
            get => resourceCulture;
            // Any culture is accepted without a check. For de-DE the lookup tries de-DE, then de
            // (AppStrings.de.resx), then the neutral English file. A culture without a satellite,
            // such as fr-FR, ends at the neutral file, so English is shown.
            set => resourceCulture = value;
        }

        /// <summary>
        /// Each property passes its own name as the key and reads it again on every access, so
        /// renaming a property is harmless only while the string literal stays as it is.
        /// </summary>
        public static string Add => ResourceManager.GetString("Add", resourceCulture);
        public static string AddUser => ResourceManager.GetString("AddUser", resourceCulture);
        public static string AllFiles => ResourceManager.GetString("AllFiles", resourceCulture);
        public static string Authentication => ResourceManager.GetString("Authentication", resourceCulture);
        public static string BrowsePath => ResourceManager.GetString("BrowsePath", resourceCulture);
        public static string BuildError => ResourceManager.GetString("BuildError", resourceCulture);
        public static string BuildSuccess => ResourceManager.GetString("BuildSuccess", resourceCulture);
        /// <summary>
        /// ResourceManager compares keys case-sensitively unless IgnoreCase is set, so the
        /// uppercase prefixes must match the resx entries exactly.
        /// </summary>
        public static string COUNTColumnDescription => ResourceManager.GetString("COUNTColumnDescription", resourceCulture);
        public static string COUNTDISTINCTColumnDescription => ResourceManager.GetString("COUNTDISTINCTColumnDescription", resourceCulture);
        public static string COUNTDescription => ResourceManager.GetString("COUNTDescription", resourceCulture);
        public static string ColumnType => ResourceManager.GetString("ColumnType", resourceCulture);
        public static string ConfigurationNotSet => ResourceManager.GetString("ConfigurationNotSet", resourceCulture);
        public static string ConfigurationValid => ResourceManager.GetString("ConfigurationValid", resourceCulture);
        public static string ConfigureAuthentication => ResourceManager.GetString("ConfigureAuthentication", resourceCulture);
        public static string CreateProjectStructure => ResourceManager.GetString("CreateProjectStructure", resourceCulture);
        public static string Delete => ResourceManager.GetString("Delete", resourceCulture);
        public static string DeployMCPServer => ResourceManager.GetString("DeployMCPServer", resourceCulture);
        public static string Description => ResourceManager.GetString("Description", resourceCulture);
        public static string Edit => ResourceManager.GetString("Edit", resourceCulture);
        public static string EditMCPServer => ResourceManager.GetString("EditMCPServer", resourceCulture);
        public static string Error => ResourceManager.GetString("Error", resourceCulture);
        public static string ErrorDatabaseDialog => ResourceManager.GetString("ErrorDatabaseDialog", resourceCulture);
        public static string ErrorGeneratingMCP => ResourceManager.GetString("ErrorGeneratingMCP", resourceCulture);
        public static string ErrorLoadingFile => ResourceManager.GetString("ErrorLoadingFile", resourceCulture);
        public static string ErrorNoSDKInstalled => ResourceManager.GetString("ErrorNoSDKInstalled", resourceCulture);
        public static string ErrorPathNotSet => ResourceManager.GetString("ErrorPathNotSet", resourceCulture);
        public static string ErrorSavingFile => ResourceManager.GetString("ErrorSavingFile", resourceCulture);
        public static string ErrorSourceNotFound => ResourceManager.GetString("ErrorSourceNotFound", resourceCulture);
        public static string FunctionName => ResourceManager.GetString("FunctionName", resourceCulture);
        public static string GenerateDll => ResourceManager.GetString("GenerateDll", resourceCulture);
        public static string GeneratePackage => ResourceManager.GetString("GeneratePackage", resourceCulture);
        public static string Help => ResourceManager.GetString("Help", resourceCulture);
        public static string HelpText => ResourceManager.GetString("HelpText", resourceCulture);
        public static string InputParameter => ResourceManager.GetString("InputParameter", resourceCulture);
        public static string LoadConfigFile => ResourceManager.GetString("LoadConfigFile", resourceCulture);
        public static string MCPGeneratedSuccessfully => ResourceManager.GetString("MCPGeneratedSuccessfully", resourceCulture);
        public static string MCPGenerationError => ResourceManager.GetString("MCPGenerationError", resourceCulture);
        public static string MCPProjectFiles => ResourceManager.GetString("MCPProjectFiles", resourceCulture);
        public static string NewMCPServer => ResourceManager.GetString("NewMCPServer", resourceCulture);
        public static string NothingSelected => ResourceManager.GetString("NothingSelected", resourceCulture);
        public static string OperationCancel => ResourceManager.GetString("OperationCancel", resourceCulture);
        public static string OutputParameter => ResourceManager.GetString("OutputParameter", resourceCulture);
        public static string Package => ResourceManager.GetString("Package", resourceCulture);
        public static string ParameterName => ResourceManager.GetString("ParameterName", resourceCulture);
        public static string Password => ResourceManager.GetString("Password", resourceCulture);
        public static string Result => ResourceManager.GetString("Result", resourceCulture);
        public static string RunMCPServer => ResourceManager.GetString("RunMCPServer", resourceCulture);
        public static string Save => ResourceManager.GetString("Save", resourceCulture);
        /// <summary>Contains the placeholder {functionName}, which the caller replaces.</summary>
        public static string SQLFUNCTIONDescription => ResourceManager.GetString("SQLFUNCTIONDescription", resourceCulture);
        public static string Settings => ResourceManager.GetString("Settings", resourceCulture);
        public static string TestConnection => ResourceManager.GetString("TestConnection", resourceCulture);
        public static string UnsupportedLanguage => ResourceManager.GetString("UnsupportedLanguage", resourceCulture);
        /// <summary>Same text as the designer key "Username", which it shares.</summary>
        public static string UserName => ResourceManager.GetString("Username", resourceCulture);
        public static string ValidateCode => ResourceManager.GetString("ValidateCode", resourceCulture);
        public static string ValidationCancel => ResourceManager.GetString("ValidationCancel", resourceCulture);
        public static string ValidationErrors => ResourceManager.GetString("ValidationErrors", resourceCulture);
        public static string ValidationSuccess => ResourceManager.GetString("ValidationSuccess", resourceCulture);
        /// <summary>
        /// Nothing is cached in this class; ResourceManager keeps the resource sets it has loaded
        /// per culture, so repeated reads do not load the resources again.
        /// </summary>
        public static string Value => ResourceManager.GetString("Value", resourceCulture);
    }
}
