/*
 * Each test builds a config with Config, turns it into C# source through McpConfigHelper and hands
 * that source to RoslynCompiler, which validates it, compiles it to a DLL on disk, or compiles and
 * runs code in memory. The DLL and deps tests each write into a fresh GUID-named temp folder and
 * delete it in finally. The last test shows and closes the deploy window, then calls its private
 * output writer from a worker thread through reflection.
 */
using System.Data;
using System.Reflection;
using DorreRel.Forms;
using DorreRel.Helpers;
using DorreRel.Services;
using Microsoft.CodeAnalysis;
using RaltaVik.Helpers;
using RaltaVik.Mcp;

namespace DorreRel.Tests
{
    /// <summary>
    /// The deploy window's steps, mostly without the window: SDK detection for the EXE build, the
    /// syntax check of Validate, the tool DLL that Roslyn builds under Mono, and publish output
    /// that arrives after the window closed.
    /// </summary>
    public class DeployTests
    {
        /// <summary>
        /// Builds a config with one function that has one Int32 input "id" and one String return
        /// field; only the tool name varies, so the validation test's two calls differ in that
        /// alone.
        /// </summary>
        private static McpConfig Config(string toolName)
        {
            var config = new McpConfig { ProjectName = "Shop Tools" };
            var function = new McpFunction { ToolName = toolName, Description = "Name of a product", SqlQuery = "SELECT Name FROM Products WHERE Id = @id" };
            function.InputParameters.Add(new McpFunctionParameter { Name = "id", Type = DbType.Int32, IsInput = true });
            function.ReturnFields.Add(new McpFunctionParameter { Name = "Name", Type = DbType.String, IsInput = false });
            config.Functions.Add(function);
            return config;
        }

        [Fact]
        public void Validate_reports_a_tool_name_that_is_no_identifier()
        {
            var compiler = new RoslynCompiler();
            Assert.True(compiler.ValidateCode(McpConfigHelper.GetCompleteMCPServerCSharpCode(Config("get_product"), false, DateTime.Today, false), out var none), string.Join("\n", none));
            // The hyphen in "get-product" must produce at least one diagnostic, while the
            // underscore form above must compile cleanly; the joined errors become the assert
            // message.
            Assert.False(compiler.ValidateCode(McpConfigHelper.GetCompleteMCPServerCSharpCode(Config("get-product"), false, DateTime.Today, false), out var errors));
            Assert.NotEmpty(errors);
        }

        [Fact]
        public void Validate_accepts_a_description_with_quotes()
        {
            var config = Config("get_product");
            // The double quotes in the description have to reach the generated source in a form
            // that still compiles.
            config.Functions[0].Description = "status \"aktiv\"";
            Assert.True(new RoslynCompiler().ValidateCode(McpConfigHelper.GetCompleteMCPServerCSharpCode(config, false, DateTime.Today, false), out var errors), string.Join("\n", errors));
        }

        [Fact]
        public void Dll_build_writes_the_tool_class_with_its_functions()
        {
            // The GUID folder keeps runs apart, and the file name matches the AssemblyName given
            // to the compiler.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "SDDynamicMcpTools.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(file)!);
            try
            {
                // As frmMCPDeploy.GenerateDllAsync does it
                var compiler = new RoslynCompiler { OutputKind = OutputKind.DynamicallyLinkedLibrary, AssemblyName = "SDDynamicMcpTools", OutputPath = file };
                compiler.AddCode(McpConfigHelper.GetClassFileContent(Config("get_product"), false, false));
                var result = compiler.Compile();

                Assert.True(result.Success, string.Join("\n", result.Diagnostics));
                // Loading from bytes leaves the file unlocked, so the finally can delete the
                // folder; the expected class name is the project name "Shop Tools" with its space
                // turned into an underscore.
                var type = Assembly.Load(File.ReadAllBytes(file)).GetTypes().Single(t => t.Name == "Shop_Tools");
                // Any method whose name contains the tool name passes.
                Assert.Contains(type.GetMethods(), m => m.Name.Contains("get_product"));
            }
            finally { Directory.Delete(Path.GetDirectoryName(file)!, true); }
        }

        [Fact]
        public void Code_runs_in_memory_and_a_deps_file_lists_the_references()
        {
            var compiler = new RoslynCompiler { EmitToMemory = true };
            compiler.AddCode("namespace N { public static class C { public static int Twice(int x) => 2 * x; } }");
            // Twice(21) gives 2 × 21 = 42; an unknown method yields null, while a compiler with no
            // code throws InvalidOperationException.
            Assert.Equal(42, compiler.ExecuteStaticMethod("N.C", "Twice", new object[] { 21 }));
            Assert.Null(compiler.ExecuteStaticMethod("N.C", "Missing"));
            Assert.Throws<InvalidOperationException>(() => new RoslynCompiler().ExecuteStaticMethod("N.C", "Twice"));

            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // From the path SDDynamicMcpTools.dll the deps file is named
                // SDDynamicMcpTools.deps.json in the same folder.
                Assert.True(compiler.WriteDepsJson(Path.Combine(dir, "SDDynamicMcpTools.dll")));
                string deps = File.ReadAllText(Path.Combine(dir, "SDDynamicMcpTools.deps.json"));
                Assert.Contains("SDDynamicMcpTools/1.0.0", deps);
                Assert.Contains("mscorlib.dll", deps);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void Publish_output_after_the_window_closed_is_dropped()
        {
            // A closed window has no handle; a running dotnet publish still reports lines from a worker thread.
            var form = new frmMCPDeploy();
            // Show creates the handle and Close destroys it, so the output writer then runs
            // against a window without a handle.
            form.Show();
            form.Close();
            var write = typeof(frmMCPDeploy).GetMethod("WriteOutput", BindingFlags.NonPublic | BindingFlags.Instance)!;
            // Wait rethrows any exception from the worker, so the test fails unless the late write
            // is silently ignored.
            Task.Run(() => write.Invoke(form, new object[] { "Build succeeded." })).Wait();
        }
    }
}
