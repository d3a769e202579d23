/*
 * Builds the text of a generated MCP server project from an McpConfig, and finds the configuration
 * file that the config is read from. GetProgramCSharpUsings supplies one using block that each
 * code method puts first, so each emitted source file compiles on its own.
 * GetMainMCPServerCSharpCode or GetMainMCPWebServerCSharpCode then supplies a Program class, and
 * McpConfig.GetCSharpCode supplies the tool class. The bUseAspNetCore flag should have the same
 * value in the code, csproj and runtime-config calls, because the stdio and HTTP variants need
 * different usings, SDK, packages and shared frameworks. Demo builds keep a quarter of the tools,
 * rounded up, and embed an expiry check.
 */
using RaltaVik.Mcp;
using RaltaVik.Ressources;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RaltaVik.Helpers
{
    /// <summary>
    /// Holds no state of its own; every member is static.
    /// </summary>
    public class McpConfigHelper
    {
        /// <summary>
        /// Returns the path to the current configuration file (*.jcfg)
        /// </summary>
        /// <param name="configPath">(Optional) specific path of the jcfg file </param>
        /// <returns>Path of the jcfg file</returns>
        /// <exception cref="InvalidOperationException">Error, if jcfg file doesn't exist</exception>
        public static string GetConfigFilePath(string configPath = "")
        {
            // A null or empty argument means the application's base directory is searched; any
            // other value is used as given and is only checked for existence below.
            if (string.IsNullOrEmpty(configPath))
            {
                // When the base directory holds several files with the config extension,
                // Directory.GetFiles makes no promise about their order, so which one is picked
                // depends on the file system.
                string currentPath = AppDomain.CurrentDomain.BaseDirectory;

                if (string.IsNullOrEmpty(currentPath))
                {
                    throw new InvalidOperationException("Path to the current assembly not found.");
                }

                // Get the first file with the matching extension name in the current path
                configPath = Directory.GetFiles(currentPath, "*." + Static_Strings.JSONConfigExtension).FirstOrDefault()!;
            }    

            // Final check if the file was found and exists
            if(File.Exists(configPath)) { return configPath; }
            else
            {
                // A missing file ends here, and so does a failed search: there FirstOrDefault
                // yields null, File.Exists returns false for null, and the exception carries a
                // null file name.
                throw new FileNotFoundException("Configuration file not found.", configPath);
            }
        }

        /// <summary>
        /// Generates the C# code of the Program class for the MCP server.
        /// </summary>
        /// <param name="isDemoVersion">identifier for Demo</param>
        /// <param name="validUntil">expiration for Demo</param>
        public static string GetMainMCPServerCSharpCode(bool isDemoVersion, DateTime validUntil)
        {
           // The expiry block is built as source text, with validUntil frozen into it as a
           // yyyy-MM-dd literal. The generated program compares today's date against it with a
           // strict greater-than, so it still runs on the expiry day itself and stops from the
           // next day on, after waiting for Enter.
           string expirationCode = $@"Console.WriteLine(""Demo Version: Valid until {validUntil.ToString("yyyy-MM-dd")}"");";
           expirationCode += Environment.NewLine + $@"if (DateTime.Now.Date > DateTime.Parse(""{validUntil.ToString("yyyy-MM-dd")}""))";
           expirationCode += Environment.NewLine + "{";
           expirationCode += Environment.NewLine + $@"    Console.WriteLine(""Demo version expired. Please contact support."");";
           expirationCode += Environment.NewLine + $@"    Console.ReadLine();";
           expirationCode += Environment.NewLine + $@"    return;";
           expirationCode += Environment.NewLine + "}";
          
                // The trailing newline keeps the statements that follow in the generated Main off
                // the line of the closing brace.
                expirationCode += Environment.NewLine;
           
            // Non-demo builds substitute an empty string, so the placeholder in Main emits
            // nothing.
            var expirationString = isDemoVersion ? expirationCode : "";

            // In this interpolated verbatim string, doubled braces become single literal braces
            // and doubled quotes become one quote, so only {expirationString} is filled in here.
            // The emitted Main writes a Serilog log next to the executable and calls
            // ConnectionHelper.Initialize with an empty string. It then hosts the MCP server over
            // stdio, with tools, prompts and resources discovered from its own assembly. Its
            // finally block flushes the log and closes the connection of
            // ConnectionHelper.Instance, if there is one, even after a fatal error.
            return
                $@"internal class Program
                {{
                    public static async Task Main(string[] args)
                    {{
                        {expirationString}

                        //Console.WriteLine(""Wait 60 seconds for debugger attach..."");
                        //await Task.Delay(60000); // Debug-Wartezeit

                        // Serilog Logger 
                        Serilog.Log.Logger = new LoggerConfiguration()
                            .Enrich.FromLogContext()
                            .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ""log.txt""))
                            .CreateLogger();

                        try
                        {{
                            // initialize connection
                            ConnectionHelper.Initialize("""");
                            
                            Console.WriteLine(""Create Builder"");
                            // create Host 
                            var builder = Host.CreateApplicationBuilder(args);
                            
                            Console.WriteLine(""Add logging"");
                            // setup Logging 
                            builder.Services.AddLogging(loggingBuilder =>
                            {{
                                loggingBuilder.ClearProviders();
                                loggingBuilder.AddSerilog(dispose: true);
                            }});

                            Console.WriteLine(""Add MCP Server"");
                            // MCP-Server register
                            builder.Services
                                .AddMcpServer()
                                .WithStdioServerTransport()
                                .WithToolsFromAssembly()
                                .WithPromptsFromAssembly()
                                .WithResourcesFromAssembly();

                            Console.WriteLine(""Build and start Host"");
                            Console.WriteLine(""Stop Host with: ctrl + c"");
                            // start Host 
                            await builder.Build().RunAsync();
                            Console.WriteLine(""Server ended."");
                        }}
                        catch (Exception ex)
                        {{
                            Log.Fatal(ex, ""Unknown error."");
                            Console.WriteLine(""Fatal error occurred: "" + ex.Message);
                            Console.ReadLine();
                        }}
                        finally
                        {{
                            Log.CloseAndFlush();
                            ConnectionHelper.Instance?.CloseConnection();
                        }}
                    }}
                }}";
        }


        /// <summary>
        /// Generates the C# code for the MCP web server functionality.
        /// </summary>
        /// <param name="isDemoVersion">identifier for Demo</param>
        /// <param name="validUntil">expiration for Demo</param>
        public static string GetMainMCPWebServerCSharpCode(bool isDemoVersion, DateTime validUntil)
        {
            // This expiry block is the same as the one in the stdio variant, so a change to the
            // check has to be made in both methods.
            string expirationCode = $@"Console.WriteLine(""Demo Version: Valid until {validUntil.ToString("yyyy-MM-dd")}"");";
            expirationCode += Environment.NewLine + $@"if (DateTime.Now.Date > DateTime.Parse(""{validUntil.ToString("yyyy-MM-dd")}""))";
            expirationCode += Environment.NewLine + "{";
            expirationCode += Environment.NewLine + $@"    Console.WriteLine(""Demo version expired. Please contact support."");";
            expirationCode += Environment.NewLine + $@"    Console.ReadLine();";
            expirationCode += Environment.NewLine + $@"    return;";
            expirationCode += Environment.NewLine + "}";

            expirationCode += Environment.NewLine;

            var expirationString = isDemoVersion ? expirationCode : "";
            

            return
                $@"internal class Program
                {{
                    public static async Task Main(string[] args)
                    {{
                        {expirationString}

                        //Console.WriteLine(""Wait 60 seconds for debugger attach..."");
                        //await Task.Delay(60000); // Debug-Wartezeit

                        // Serilog Logger 
                        Serilog.Log.Logger = new LoggerConfiguration()
                            .Enrich.FromLogContext()
                            .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ""log.txt""))
                            .CreateLogger();

                        try
                        {{
                            // initialize connection
                            ConnectionHelper.Initialize("""");
                            
                            Console.WriteLine(""Create Webbuilder"");
                            // create Host 
                            var builder = WebApplication.CreateBuilder(args);
                            
                            Console.WriteLine(""Add logging"");
                            // setup Logging 
                            builder.Services.AddLogging(loggingBuilder =>
                            {{
                                loggingBuilder.ClearProviders();
                                loggingBuilder.AddSerilog(dispose: true);
                            }});

                            Console.WriteLine(""Create Authentication"");
                            //Authentication
                            var authSettings = ConnectionHelper.Instance?.Config.AuthSettings;
                            // create Provider with Factory
                            IAuthProvider authProvider = AuthProviderFactory.Create(authSettings);

                            Console.WriteLine(""Add MCP Web Server"");
                            // MCP-Server register
                            builder.Services
                                .AddMcpServer()
                                .WithHttpTransport()
                                .WithToolsFromAssembly()
                                .WithPromptsFromAssembly()
                                .WithResourcesFromAssembly();

                            Console.WriteLine(""Build and start Host"");
                            
                            // start Host 
                            var app = builder.Build();

                            Console.WriteLine(""Add Authentication Middleware"");
                            // add middleware
                            app.UseMiddleware<AuthMiddleware>(authProvider);

                            app.MapMcp();

                            // Port dynamisch zur Laufzeit abrufen
                            int serverPort = ConnectionHelper.Instance?.ServerConfigPort ?? 3000;
                            string serverPath = ConnectionHelper.Instance?.ServerConfigPath ?? ""http://localhost"";
                            string serverUrl = $""{{serverPath}}:{{serverPort}}"";
                         
                            Console.WriteLine($""Starting server on: {{serverUrl}}"");

                            await app.RunAsync(serverUrl);

                            Console.WriteLine(""Server ended."");
                        }}
                        catch (Exception ex)
                        {{
                            Log.Fatal(ex, ""Unknown error."");
                            Console.WriteLine(""Fatal error occurred: "" + ex.Message);
                            Console.ReadLine();
                        }}
                        finally
                        {{
                            Log.CloseAndFlush();
                            ConnectionHelper.Instance?.CloseConnection();
                        }}
                    }}
                }}";
        }


        /// <summary>
        /// Returns the using statements for the MCP C# code
        /// </summary>
        public static string GetProgramCSharpUsings(bool bUseAspNetCore = false)
        {
            // This is the shared using block. The console csproj disables implicit usings, so
            // every namespace that its Program and tool class need must appear here; the web
            // variant also gets the Web SDK's implicit usings.
            var sb = new StringBuilder();
            // Add using statements
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("using System.Data.Common;");
            sb.AppendLine("using System.IO;");
            sb.AppendLine("using System.Threading.Tasks;");
            sb.AppendLine("using System.ComponentModel;");
            sb.AppendLine("using ZallaFen.DBConnection;");
            sb.AppendLine("using ZallaFen;");
            sb.AppendLine("using Microsoft.Extensions.DependencyInjection;");
            sb.AppendLine("using Microsoft.Extensions.Hosting;");
            sb.AppendLine("using Microsoft.Extensions.Logging;");
            sb.AppendLine("using RaltaVik.Helpers;");
            sb.AppendLine("using RaltaVik.Mcp;");
            sb.AppendLine("using ModelContextProtocol;");
            sb.AppendLine("using ModelContextProtocol.Server;");
            sb.AppendLine("using ModelContextProtocol.Protocol;");            
            // ModelContextProtocol.AspNetCore and Microsoft.IdentityModel.Tokens come from
            // packages that GetCsprojFileContent adds only for the HTTP variant, so these usings
            // are emitted under the same flag.
            if (bUseAspNetCore)
            {
                sb.AppendLine("using ModelContextProtocol.AspNetCore;");
                sb.AppendLine("using Microsoft.IdentityModel.Tokens;");
                sb.AppendLine("using System.Security.Cryptography;");
                sb.AppendLine("using Microsoft.AspNetCore.Authentication;");
                sb.AppendLine("using RaltaVik.Authorization;");
                sb.AppendLine("using System.Reflection;");
            }
            // Both Program variants need this namespace for LoggerConfiguration, Log and
            // AddSerilog.
            sb.AppendLine("using Serilog;");
            sb.AppendLine("using System.Collections.Generic;");

            return sb.ToString();
        }
        /// <summary>
        /// Generates the C# Code for Program.cs of the Microsoft MCP.
        /// </summary>
        /// <param name="isDemoVersion">if Demo (25vv)</param>
        /// <param name="validUntil">valid until for the demo</param>
        /// <param name="bUseAspNetCore">Option for Webservice</param>
        /// <returns>C# Code for MCP as String</returns>
        public static string GetProgramCSharpCode(bool isDemoVersion, DateTime validUntil, bool bUseAspNetCore = false)
        {
            // Produces a source file with only the Program class; the tool class comes from
            // GetClassFileContent. Both should get the same bUseAspNetCore value as
            // GetCsprojFileContent, because the web-only usings need the web-only packages.
            var sb = new StringBuilder();
            // Add using statements
            sb.Append(GetProgramCSharpUsings(bUseAspNetCore));

            sb.AppendLine();
            // Add the main server code
            if (bUseAspNetCore)
            {
                sb.AppendLine(GetMainMCPWebServerCSharpCode(isDemoVersion, validUntil));
            }
            else
            {
                sb.AppendLine(GetMainMCPServerCSharpCode(isDemoVersion, validUntil));
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Generates the class file content for all MCP functions. 
        /// </summary>
        /// <param name="isDemoVersion">if Demo (25v)</param>
        /// <param name="bUseAspNetCore">Option for Webservice</param>
        /// <returns>Class file content is returned.</returns>
        public static string? GetClassFileContent(McpConfig config, bool isDemoVersion, bool bUseAspNetCore = false)
        {

            var sb = new StringBuilder();
            // Add using statements
            sb.Append(GetProgramCSharpUsings(bUseAspNetCore));

            sb.AppendLine();
            // The tool class goes into namespace DalviVik, the same text as
            // Static_Strings.GeneratedAssemblyName, while the Program class stays in the global
            // namespace, where the console csproj's StartupObject looks for it.
            sb.AppendLine("namespace DalviVik");
            sb.AppendLine("{");  
            // Demo builds pass 25, so GetCSharpCode keeps the first ceil(count*25/100) functions
            // in list order: 10 functions yield ceil(2.5) = 3, and a single function still yields
            // 1. It throws InvalidOperationException when DBConnection is null or the function
            // list is empty.
            sb.Append(config.GetCSharpCode(isDemoVersion ? 25 : 100));
            sb.AppendLine("}");

            return sb.ToString();
        }
       

        /// <summary>
        /// Generates the csproj file content for the MCP project
        /// </summary>
        /// <param name="bUseAspNetCore">Option for Webservice</param>
        public static string GetCsprojFileContent(bool bUseAspNetCore = false)
        {

            // The csproj is assembled as one XML document from consecutive string pieces. Each
            // piece leaves elements open or closes them for the next piece, so the order of the
            // appends below must be kept.
            string csprojFileContent = "";
            if (bUseAspNetCore)
            {
                // The Web SDK variant enables implicit usings, which bring in ASP.NET Core types
                // such as WebApplication that the HTTP Program uses without an explicit using.
                csprojFileContent = 
                    @"<Project Sdk=""Microsoft.NET.Sdk.Web"">

                      <PropertyGroup>
                        <TargetFramework>net8.0</TargetFramework>
                        <ImplicitUsings>enable</ImplicitUsings>
                        <Nullable>enable</Nullable>
                      </PropertyGroup>";
            }
            else
            {
                // The console variant disables implicit usings, so GetProgramCSharpUsings has to
                // supply every namespace. It names Program as the entry class, which matches the
                // global-namespace class that the stdio generator emits.
                csprojFileContent =
                    @"<Project Sdk=""Microsoft.NET.Sdk"">

                  <PropertyGroup>
                    <OutputType>Exe</OutputType>
                    <TargetFramework>net8.0</TargetFramework>
                    <ImplicitUsings>disable</ImplicitUsings>
                    <Nullable>enable</Nullable>
                    <StartupObject>Program</StartupObject>
                    <NoWin32Manifest>true</NoWin32Manifest>
                  </PropertyGroup>";

            }
             // This piece is common to both variants. It opens the ItemGroup that holds all
             // package references and leaves it open, so the variant-specific references appended
             // below land inside it.
             csprojFileContent += 
                    @"<!-- the runner is named SDDynamicMcpTools.exe on every system (Test server starts that name) -->
            <PropertyGroup><_NativeExecutableExtension>.exe</_NativeExecutableExtension></PropertyGroup>
            <ItemGroup>
            <PackageReference Include=""Microsoft.Extensions.Hosting"" Version=""10.0.3"" />
            <PackageReference Include=""MySql.Data"" Version=""8.0.31"" />
            <PackageReference Include=""Newtonsoft.Json"" Version=""13.0.3"" />
            <PackageReference Include=""Npgsql"" Version=""8.0.5"" />
            <PackageReference Include=""Serilog"" Version=""4.2.0"" />
            <PackageReference Include=""Serilog.Extensions.Hosting"" Version=""9.0.0"" />
            <PackageReference Include=""Serilog.Extensions.Logging"" Version=""9.0.2"" />
            <PackageReference Include=""Serilog.Sinks.File"" Version=""7.0.0"" />
            <PackageReference Include=""System.Data.Odbc"" Version=""8.0.1"" />
            <PackageReference Include=""System.Data.OleDb"" Version=""8.0.0"" />
            <PackageReference Include=""System.Data.SqlClient"" Version=""4.8.6"" />
            <PackageReference Include=""Microsoft.Data.Sqlite"" Version=""8.0.8"" />
            <PackageReference Include=""System.Text.Json"" Version=""10.0.3"" />"
            ;
            // Each variant adds its own MCP transport package: ModelContextProtocol.AspNetCore
            // plus the token and HTTP packages for the web Program, or plain ModelContextProtocol
            // for stdio.
            if (bUseAspNetCore)
            {
                csprojFileContent += @"<PackageReference Include=""ModelContextProtocol.AspNetCore"" Version=""1.0.0"" />";
                csprojFileContent += @"<PackageReference Include=""Microsoft.IdentityModel.Tokens"" Version=""8.14.0"" />";
                csprojFileContent += @"<PackageReference Include=""System.IdentityModel.Tokens.Jwt"" Version=""8.14.0"" />";
                csprojFileContent += @"<PackageReference Include=""Microsoft.IdentityModel.Protocols.OpenIdConnect"" Version=""8.14.0"" />";
                csprojFileContent += @"<PackageReference Include=""System.Security.Cryptography.Algorithms"" Version=""4.3.1"" />";
                csprojFileContent += @"<PackageReference Include=""Microsoft.AspNetCore.Http"" Version=""2.3.0"" />";
            }
            else
            {
                csprojFileContent += @"<PackageReference Include=""ModelContextProtocol"" Version=""1.0.0"" />";
            }
            // Closes the package ItemGroup. If this moved above the variant block, those
            // references would fall outside any ItemGroup.
            csprojFileContent += @" </ItemGroup>";
            // Local assembly references resolve by HintPath from the directory above the generated
            // project, so those DLLs must sit there at build time. This piece also closes the
            // Project element.
            csprojFileContent += @"
                  <ItemGroup>
                    <Reference Include=""SDBaseMain"">
                      <HintPath>..\SDBaseMain.dll</HintPath>
                    </Reference>
                    <Reference Include=""SDBaseMin"">
                      <HintPath>..\SDBaseMin.dll</HintPath>
                    </Reference>
                    <Reference Include=""SDDbConnections"">
                      <HintPath>..\SDDbConnections.dll</HintPath>
                    </Reference>
                    <Reference Include=""SDLanguageHandler"">
                      <HintPath>..\SDLanguageHandler.dll</HintPath>
                    </Reference>
                    <Reference Include=""RaltaVik"">
                      <HintPath>..\RaltaVik.dll</HintPath>
                    </Reference>
                    <Reference Include=""LanveLin"">
                      <HintPath>..\LanveLin.dll</HintPath>
                    </Reference>
                  </ItemGroup>

                </Project>";


            return csprojFileContent;
        }
        /// <summary>
        /// Generates the complete C# code for a project with MCP-Functions. 
        /// </summary>
        /// <param name="config">MCP Main configuration.</param>
        /// <returns>String with the full C# code.</returns>
        /// <exception cref="ArgumentNullException">Config null</exception>
        public static string GetCompleteMCPServerCSharpCode(McpConfig config,bool isDemoVersion, DateTime validUntil, bool bUseAspNetCore=false)
        {
            // A null config is rejected here, before any text is built.
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config), "Config cannot be null.");
            }

            // Emits one source file that holds the usings, the Program class and the tool class,
            // all in the global namespace; GetClassFileContent, by contrast, wraps the tool class
            // in DalviVik.
            var sb = new StringBuilder();
            sb.Append(GetProgramCSharpUsings(bUseAspNetCore));
            sb.AppendLine();


            // hier der wichtige Unterschied zwischen normalen MCP Server und Webserver
            if (bUseAspNetCore)
            {
                sb.AppendLine(GetMainMCPWebServerCSharpCode(isDemoVersion, validUntil));
            }
            else
            {
                sb.AppendLine(GetMainMCPServerCSharpCode(isDemoVersion,validUntil));
            }
                                  

            sb.AppendLine();
            // Uses the same demo cut as GetClassFileContent: 25 percent of the functions, rounded
            // up.
            sb.Append(config.GetCSharpCode(isDemoVersion ? 25 : 100));

            return sb.ToString();
        }


        /// <summary>
        /// Returns the content for the DLL runtime config file
        /// </summary>
        public static string GetDllRuntimeConfigFileContent(bool bUseAspNetCore = false)
        {
            string jsonContent = "";

            if (bUseAspNetCore)
            {
                // The HTTP build needs the ASP.NET Core shared framework next to the base runtime,
                // so it uses the frameworks array form; it also turns on server garbage
                // collection.
                jsonContent =
                    @"{
                  ""runtimeOptions"": {
                    ""tfm"": ""net8.0"",
                    ""frameworks"": [
                      {
                        ""name"": ""Microsoft.NETCore.App"",
                        ""version"": ""8.0.0""
                      },
                      {
                        ""name"": ""Microsoft.AspNetCore.App"",
                        ""version"": ""8.0.0""
                      }
                    ],
                    ""configProperties"": {
                      ""System.GC.Server"": true,
                      ""System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization"": false
                    }
                  }
                }";
            }
            else
            {
                // The stdio build depends only on Microsoft.NETCore.App, so it uses the single
                // framework object form.
                jsonContent =
                    @"{
                  ""runtimeOptions"": {
                    ""tfm"": ""net8.0"",
                    ""framework"": {
                      ""name"": ""Microsoft.NETCore.App"",
                      ""version"": ""8.0.0""
                    }
                  }
                }
                ";
            }

            return jsonContent;
        }
    }
}
