/*
 * Compiles C# source at runtime with Roslyn into an assembly that is either written to disk or
 * kept as bytes, and can then load that assembly and call a public static method, or write a
 * .deps.json describing its references. The constructor fills the reference list from the
 * runtime's folder and from assemblies the host already uses. AddCode, AddSyntaxTree and the
 * reference methods add to lists that nothing in this class clears, so every Compile builds
 * everything added so far. ValidateCode only parses and leaves that state alone, while
 * ExecuteStaticMethod needs EmitToMemory set to true before it is called.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.Extensions.DependencyModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json;
using System.Reflection;
using ZallaFen;
using ZallaFen.DBConnection;

namespace DorreRel.Services
{
    public class RoslynCompiler
    {
        /// <summary>
        /// Replaced by every Compile, successful or not, and null until the first one.
        /// </summary>
        private CompilationResult? _lastCompilationResult;
        /// <summary>
        /// Used both as the compilation's assembly name and as the base of the default output file
        /// name.
        /// </summary>
        public string AssemblyName { get; set; } = "SDDynamicMcpTools";
        public string? OutputPath { get; set; }
        public OutputKind OutputKind { get; set; } = OutputKind.DynamicallyLinkedLibrary;
        /// <summary>
        /// When true, the bytes are kept in the result and no file is written, so OutputPath plays
        /// no part in emitting.
        /// </summary>
        public bool EmitToMemory { get; set; } = false;

        private List<SyntaxTree> _syntaxTrees = new List<SyntaxTree>();
        private List<MetadataReference> _references = new List<MetadataReference>();


        /// <summary>
        /// Runtime-folder references go in first, then the host's own assemblies.
        /// </summary>
        public RoslynCompiler()
        {
            AddDefaultNetCoreReferences();
            AddDefaultReferences();
        }

        public CompilationResult? LastCompilationResult => _lastCompilationResult;

        /// <summary>
        /// Parse errors do not throw here; they appear later among Compile's diagnostics. Adding
        /// the same code twice produces duplicate type definitions.
        /// </summary>
        public void AddCode(string code)
        {
            SyntaxTree tree = CSharpSyntaxTree.ParseText(code);
            _syntaxTrees.Add(tree);
        }

        public void AddSyntaxTree(SyntaxTree tree)
        {
            _syntaxTrees.Add(tree);
        }

        /// <summary>
        /// Assemblies loaded from bytes report an empty Location, so File.Exists fails and they are
        /// skipped without notice.
        /// </summary>
        public void AddReferenceFromType(Type type)
        {
            string loc = type.Assembly.Location;
            if (File.Exists(loc))
                _references.Add(MetadataReference.CreateFromFile(loc));
        }

        /// <summary>
        /// A path that does not exist is skipped, so a missing reference shows up only as compile
        /// errors about unknown types.
        /// </summary>
        public void AddReferenceFromFile(string path)
        {
            if (File.Exists(path))
                _references.Add(MetadataReference.CreateFromFile(path));
        }

        /// <summary>
        /// When EmitToMemory is false and OutputPath is blank, OutputPath is set to AssemblyName
        /// plus ".exe" or ".dll" and stays set for later calls. The file is written only when emit
        /// succeeds; an existing file is then overwritten.
        /// </summary>
        public CompilationResult Compile()
        {
            // A fresh compilation is built from the current lists on each call, so trees added
            // since the previous call are included.
            var compilation = CSharpCompilation.Create(AssemblyName)
                .WithOptions(new CSharpCompilationOptions(OutputKind))
                .AddSyntaxTrees(_syntaxTrees)
                .AddReferences(_references);

            // The stream is disposed when the method returns; ToArray copies the bytes out before
            // that.
            using var ms = new MemoryStream();
            EmitResult emitResult;
            if (EmitToMemory)
            {
                emitResult = compilation.Emit(ms);
            }
            else
            {
                // A relative default name such as SDDynamicMcpTools.dll resolves against the
                // process's current directory when written.
                if (string.IsNullOrWhiteSpace(OutputPath))
                    OutputPath = AssemblyName + (OutputKind == OutputKind.ConsoleApplication ? ".exe" : ".dll");
                // Emitted to memory first, so a failed build leaves an earlier output file intact.
                emitResult = compilation.Emit(ms);
                if (emitResult.Success)
                    File.WriteAllBytes(OutputPath, ms.ToArray());
            }

            _lastCompilationResult = new CompilationResult
            {
                Success = emitResult.Success,
                OutputPath = OutputPath,
                InMemoryAssembly = EmitToMemory && emitResult.Success ? ms.ToArray() : null,
                Diagnostics = emitResult.Diagnostics
                    .Where(d => d.Severity != DiagnosticSeverity.Hidden)
                    .Select(d => new CompilationDiagnostic
                    {
                        Severity = d.Severity,
                        Message = d.GetMessage(),
                        Location = d.Location.GetLineSpan().ToString()
                    }).ToList()
            };

            return _lastCompilationResult;
        }

        /// <summary>
        /// Checks syntax only: unknown types, missing references and other semantic errors pass.
        /// The code is not added to the trees Compile uses, and warnings are left out of errors.
        /// </summary>
        public bool ValidateCode(string code, out List<CompilationDiagnostic> errors)
        {
            var tree = CSharpSyntaxTree.ParseText(code);
            var syntaxDiagnostics = tree.GetDiagnostics();
            errors = syntaxDiagnostics
                .Where(d => d.Severity == DiagnosticSeverity.Error)
                .Select(d => new CompilationDiagnostic
                {
                    Severity = d.Severity,
                    Message = d.GetMessage(),
                    Location = d.Location.GetLineSpan().ToString()
                }).ToList();

            return errors.Count == 0;
        }

        /// <summary>
        /// className must be the full name including its namespace. The result is null when the
        /// type or public static method is not found, and also when the method returns void.
        /// Overloads sharing the name make GetMethod throw AmbiguousMatchException, and exceptions
        /// thrown by the method arrive wrapped in TargetInvocationException.
        /// </summary>
        public object? ExecuteStaticMethod(string className, string methodName, object?[]? parameters = null)
        {
            if (!EmitToMemory)
                throw new InvalidOperationException("InMemory-Ausführung erfordert EmitToMemory=true");

            // Recompiles all trees on every call; after a failure the diagnostics can still be
            // read from LastCompilationResult.
            var result = Compile();
            if (!result.Success || result.InMemoryAssembly == null)
                throw new Exception("Kompilierung fehlgeschlagen.");

            // Each call loads the new bytes as a separate assembly, so static fields in the
            // compiled code start fresh each time.
            var asm = Assembly.Load(result.InMemoryAssembly);
            var type = asm.GetType(className);
            var method = type?.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            return method?.Invoke(null, parameters);
        }

        /// <summary>
        /// Writes next to the assembly with the extension swapped, for example out/Tools.dll
        /// becomes out/Tools.deps.json, and overwrites any existing file. It returns true on
        /// success and otherwise throws, and it does not check that the assembly itself exists.
        /// </summary>
        public bool WriteDepsJson(string assemblyPath,string targetFramework = ".NETCoreApp,Version=v8.0")
        {
            var result = false;
            try
            {
                var assemblyName = Path.GetFileNameWithoutExtension(assemblyPath);

                // The compiled assembly becomes the single project entry, with its path taken as
                // given and a fixed version of 1.0.0.
                var mainAsset = new RuntimeLibrary(
                    "project",
                    assemblyName,
                    "1.0.0",
                    "",
                    new List<RuntimeAssetGroup> { new RuntimeAssetGroup("", assemblyPath) },
                    new List<RuntimeAssetGroup>(),
                    new List<ResourceAssembly>(),
                    new List<Dependency>(),
                    false);

                // Assemblies aufzählen
                var references = _references
                    .OfType<PortableExecutableReference>()
                    // Two types of one assembly add it twice; the deps file takes each library once.
                    .GroupBy(r => Path.GetFileNameWithoutExtension(r.FilePath ?? "")).Select(g => g.First())
                    .Select(r =>
                    {
                        // A reference without a file path ends up with an empty name and asset
                        // path.
                        string filePath = r.FilePath ?? "";
                        string name = Path.GetFileNameWithoutExtension(filePath);

                        // Basisverzeichnis von System (wo System.Runtime.dll liegt)
                        string? frameworkDir = Path.GetDirectoryName(typeof(object).Assembly.Location);

                        string libPath = filePath;

                        // Fall 1: auto-forwarded Framework-Assembly (liegt neben System.Runtime.dll)
                        if (!string.IsNullOrEmpty(frameworkDir) &&
                            filePath.StartsWith(frameworkDir, StringComparison.OrdinalIgnoreCase))
                        {
                            // nur Dateiname -> wird vom Host-Loader aus dem Shared-Framework aufgelöst
                            libPath = Path.GetFileName(filePath);
                        }
                        else
                        {
                            // Fall 2: Microsoft.Extensions.* oder andere externe Assemblies liegen im App-Ordner
                            string appDir = AppContext.BaseDirectory;
                            // The match is a plain case-insensitive prefix test:
                            // BaseDirectory/sub/Npgsql.dll becomes sub/Npgsql.dll, and a file
                            // directly in the base folder keeps only its name.
                            if (filePath.StartsWith(appDir, StringComparison.OrdinalIgnoreCase))
                                libPath = Path.GetRelativePath(appDir, filePath);
                            else
                                libPath = Path.GetFileName(filePath); // Absicherung
                        }

                        // Every reference gets the same fixed version, with an empty hash and
                        // serviceable set to false.
                        return new RuntimeLibrary(
                            "reference",
                            name,
                            "1.0.0",
                            "",
                            new List<RuntimeAssetGroup> { new RuntimeAssetGroup("", libPath) },
                            new List<RuntimeAssetGroup>(),
                            new List<ResourceAssembly>(),
                            new List<Dependency>(),
                            false);
                    })
                    .ToList();

                // DependencyContext bauen
                var context = new DependencyContext(
                    new TargetInfo(targetFramework, "", "", true),
                    new Microsoft.Extensions.DependencyModel.CompilationOptions(Array.Empty<string>(), null, null, null, null, null, null, null, null, null, null, null),
                    new List<CompilationLibrary>(),
                    new List<RuntimeLibrary> { mainAsset }.Concat(references).ToList(),
                    new List<RuntimeFallbacks>());

                // JSON schreiben
                using (var fs = File.Create(Path.ChangeExtension(assemblyPath, ".deps.json")))
                {
                    var writer = new DependencyContextWriter();
                    writer.Write(context, fs);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any failure, including an I/O error while creating the file, reaches the caller
                // as InvalidOperationException with the cause as its inner exception.
                throw new InvalidOperationException("Error writing .deps.json file.", ex);
            }
            return result;
        }

        /// <summary>
        /// Looks in the folder that holds the running runtime's core library, and in its Facades
        /// subfolder where Mono keeps the reference facades, and adds only the files that exist
        /// there, so a missing file is skipped without an error.
        /// </summary>
        private void AddDefaultNetCoreReferences()
        {
            // The folder of the core library that is running; if it cannot be found, no defaults
            // are added.
            string? dir = Path.GetDirectoryName(typeof(object).Assembly.Location);
            if (dir == null) return;

            string[] corePaths = {
                "System.Private.CoreLib.dll",
                "mscorlib.dll",
                "netstandard.dll",
                "System.dll",
                "System.Core.dll",
                "System.Runtime.dll",
                "System.IO.dll",
                "System.Console.dll",
                "System.Linq.dll",
                "System.Text.Json.dll",
                "System.Data.dll",
                "System.Data.Common.dll",
                "System.ComponentModel.Primitives.dll",
                "System.Collections.dll",
                "System.Threading.Tasks.dll",
            };

            foreach (var p in corePaths)
            {
                // Each name is tried directly and under Facades; if both exist, both are added,
                // and names found in neither place are skipped.
                foreach (string full in new[] { Path.Combine(dir, p), Path.Combine(dir, "Facades", p) })
                    if (File.Exists(full))
                        _references.Add(MetadataReference.CreateFromFile(full));
            }
        }

        /// <summary>
        /// Adds the assemblies behind types this host already uses, which lets compiled code rely
        /// on the same MCP, hosting, logging and data-access types.
        /// </summary>
        private void AddDefaultReferences()
        {
            // Pflicht: ModelContextProtocol
            AddReferenceFromType(typeof(ModelContextProtocol.Server.McpServerToolTypeAttribute));
            AddReferenceFromType(typeof(ModelContextProtocol.Server.McpServerHandlers));

            // Hosting, Logging, DI, Options, Serilog
            AddReferenceFromFile(typeof(Microsoft.Extensions.Hosting.Host).Assembly.Location);
            AddReferenceFromFile(typeof(Microsoft.Extensions.Hosting.IHost).Assembly.Location);
            AddReferenceFromFile(typeof(Microsoft.Extensions.Logging.ILogger).Assembly.Location);
            AddReferenceFromFile(typeof(Microsoft.Extensions.Logging.LoggerFactory).Assembly.Location);
            AddReferenceFromFile(typeof(Microsoft.Extensions.DependencyInjection.IServiceCollection).Assembly.Location);
            AddReferenceFromFile(typeof(Microsoft.Extensions.Options.ValidateOptionsResult).Assembly.Location);
            AddReferenceFromFile(typeof(Serilog.Log).Assembly.Location);
            AddReferenceFromFile(typeof(Serilog.Extensions.Hosting.LoggerBase).Assembly.Location);
            AddReferenceFromFile(typeof(Serilog.Sinks.File.FileSink).Assembly.Location);
            AddReferenceFromFile(typeof(Serilog.Extensions.Logging.SerilogLoggerProvider).Assembly.Location);

            // DataHandler
            AddReferenceFromType(typeof(SDDBConnection));
            AddReferenceFromType(typeof(RaltaVik.Helpers.ConnectionHelper));
            AddReferenceFromType(typeof(DataHandlerBase));

            // Database provider assemblies are optional: only those present in the application
            // folder are added.
            string baseDir = AppContext.BaseDirectory;
            AddReferenceFromFile(Path.Combine(baseDir, "System.Data.OleDb.dll"));
            AddReferenceFromFile(Path.Combine(baseDir, "System.Data.Odbc.dll"));
            AddReferenceFromFile(Path.Combine(baseDir, "System.Data.SqlClient.dll"));
            AddReferenceFromFile(Path.Combine(baseDir, "System.Data.SQLite.dll"));
            AddReferenceFromFile(Path.Combine(baseDir, "MySql.Data.dll"));
            AddReferenceFromFile(Path.Combine(baseDir, "Npgsql.dll"));
        }
    }

    /// <summary>
    /// OutputPath is filled even when the build fails or was emitted to memory, so it may hold a
    /// path from an earlier call.
    /// </summary>
    public class CompilationResult
    {
        public bool Success { get; set; }
        public string? OutputPath { get; set; }
        public byte[]? InMemoryAssembly { get; set; }
        public List<CompilationDiagnostic> Diagnostics { get; set; } = new List<CompilationDiagnostic>();
    }

    /// <summary>
    /// Message and Location have no initializer; the code in this class always sets both.
    /// </summary>
    public class CompilationDiagnostic
    {
        public DiagnosticSeverity Severity { get; set; }
        public string Message { get; set; }
        public string Location { get; set; }

        /// <summary>
        /// For example, severity Error, message X and location L give "Error: X (L)".
        /// </summary>
        public override string ToString() => $"{Severity}: {Message} ({Location})";
    }
}
