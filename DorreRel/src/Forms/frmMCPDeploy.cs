/*
 * Builds an MCP server from a JSON config, either only checking the generated C# code or producing
 * a deployable package in a chosen output folder. Validate compiles the complete generated code
 * with Roslyn and writes nothing to disk. Generate either compiles a DLL straight into the output
 * folder, or writes a project into a tmp folder, prepares NuGet and runs dotnet publish; on
 * success it then copies the config, the application's own DLLs and its subfolders next to the
 * build. Both buttons go through GenerateMCPServerAsync, which chooses its path from _isValidation
 * and the selected radio button, so the handlers set that flag before calling it. The loaded
 * config, the collected compiler messages and a cancellation source are shared across runs, and
 * worker threads write to the log box through WriteOutput.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.Extensions.DependencyModel;
using DorreRel.Helpers;
using DorreRel.Services;
using RaltaVik;
using RaltaVik.Helpers;
using RaltaVik.Mcp;
using RaltaVik.Ressources;
using RalviNor;
using BriraLio.Helpers;
using SDTranslation.Images;
using SDTranslation.Strings;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.Core;
using Syncfusion.WinForms.Core.Utils;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

namespace DorreRel.Forms
{
    public partial class frmMCPDeploy : SfForm
    {
        /// <summary>
        /// Shown over the button that started a run; the click handlers hide it again in their
        /// finally blocks.
        /// </summary>
        private BusyIndicator _busyIndicator = new BusyIndicator();
        /// <summary>
        /// Null until a config file has been loaded; both click handlers refuse to start while it
        /// is null, and OutputBasePath returns "" while it is null.
        /// </summary>
        private McpConfig? _config;
        /// <summary>
        /// Replaced with a new RoslynCompiler by every validation and every DLL build.
        /// </summary>
        private RoslynCompiler compiler = null;

        /// <summary>
        /// Filled in Load after the form has been translated, so the generate handler can restore
        /// the translated caption in its finally block.
        /// </summary>
        private string sButtonGenerateDefault = "";
        private string sButtonValidateDefault = "";
        /// <summary>
        /// Set by each click handler just before GenerateMCPServerAsync runs, and read there to
        /// choose between validating and building.
        /// </summary>
        private bool _isValidation = true;
        /// <summary>
        /// Cleared at the start of every run and filled by validation, DLL compile or publish
        /// output; after the run the generate handler replaces the log with it and the validate
        /// handler appends it.
        /// </summary>
        private string _compilationMessages = "";
        /// <summary>
        /// Each click cancels the previous source and creates a new one, and closing the form
        /// cancels the current one; the token is passed to the Task.Run calls and to the project
        /// file writes.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Written only by the SelectedBuildType setter when the value changes.
        /// </summary>
        private BuildType _lastSelectedBuildType = BuildType.DLL;

        public frmMCPDeploy()
        {
            InitializeComponent();
            InitializeRadioButtons();
            // Restores the size and position that FormClosing saves.
            WindowStateManager.RestoreWindowState(this);
            // Subscribes to a static event, so the form stays reachable from it until FormClosing
            // removes the handler.
            NuGetSourceManager.OutputReceived += OnNuGetOutputReceived;
        }

        /// <summary>
        /// The three radio buttons stand for DLL, LocalEXE and ServerEXE in that order.
        /// </summary>
        private BuildType SelectedBuildType
        {
            get
            {
                // Checked in order DLL, LocalEXE, ServerEXE; if none is checked, the getter falls
                // back to DLL.
                if (radioButtonAdv1.Checked)
                    return BuildType.DLL;
                if (radioButtonAdv2.Checked)
                    return BuildType.LocalEXE;
                if (radioButtonAdv3.Checked)
                    return BuildType.ServerEXE;

                return BuildType.DLL;
            }
            set
            {
                // All three are cleared first, so for each of the three known values exactly one
                // button ends up checked; any other value leaves none checked and the getter then
                // reports DLL.
                radioButtonAdv1.Checked = false;
                radioButtonAdv2.Checked = false;
                radioButtonAdv3.Checked = false;

                switch (value)
                {
                    case BuildType.DLL:
                        radioButtonAdv1.Checked = true;
                        break;

                    case BuildType.LocalEXE:
                        radioButtonAdv2.Checked = true;
                        break;

                    case BuildType.ServerEXE:
                        radioButtonAdv3.Checked = true;
                        break;
                }

                if (_lastSelectedBuildType != value)
                {
                    _lastSelectedBuildType = value;
                }
            }
        }

        /// <summary>
        /// Output folder plus project name; for example "C:\Out" and project "Demo" give the
        /// AddSlashToPath result of "C:\Out" followed by "Demo".
        /// </summary>
        private string OutputBasePath
        {
            get
            {
                // Returns "" when the path box is empty, when the folder does not exist or when no
                // config is loaded; the build steps delete and recreate whatever folder this
                // names.
                if (!string.IsNullOrEmpty(txtOutputPath.Text) && Directory.Exists(txtOutputPath.Text) && _config != null)
                    return txtOutputPath.Text.AddSlashToPath() + _config.ProjectName;

                return "";
            }
        }

        private void InitializeRadioButtons()
        {
            SelectedBuildType = BuildType.DLL;
        }

        private async Task<bool> GenerateMCPServerAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                // Cleared so that messages from an earlier run do not carry over.
                _compilationMessages = "";

                if (_isValidation)
                {
                    return await ValidateCodeAsync(cancellationToken);
                }
                else
                {
                    // LocalEXE and ServerEXE share one builder; they differ only through the
                    // ASP.NET Core flag that GenerateExeAsync derives.
                    switch (SelectedBuildType)
                    {
                        case BuildType.DLL:
                            return await GenerateDllAsync(cancellationToken);

                        case BuildType.LocalEXE:
                        case BuildType.ServerEXE:
                            return await GenerateExeAsync(cancellationToken);
                    }
                }
                // Reached only for a build type outside the three handled cases.
                return false;
            }
            catch (OperationCanceledException)
            {
                // Cancellation and every other exception end here as a log line and a false
                // result, so callers see a failed run rather than an exception.
                WriteOutput($"🚫 {AppStrings.OperationCancel}");
                return false;
            }
            catch (Exception ex)
            {
                WriteOutput($"❌ {AppStrings.ErrorGeneratingMCP}: {ex.Message}");
                return false;
            }
        }

        private async Task<bool> ValidateCodeAsync(CancellationToken cancellationToken)
        {
            // The work runs on a thread-pool thread; WriteOutput marshals each line back to the UI
            // thread.
            return await Task.Run(() =>
            {
                // Throws if the run was cancelled before the worker started;
                // GenerateMCPServerAsync catches it.
                cancellationToken.ThrowIfCancellationRequested();

                WriteOutput($"🔍 {AppStrings.ValidateCode}...");

                string completeCode = McpConfigHelper.GetCompleteMCPServerCSharpCode(_config, AppSettings.Current.IsDemoVersion, AppSettings.Current.DemoValidUntil, false);

                compiler = new RoslynCompiler();

                // The result comes from ValidateCode and not from the diagnostic count, so a run
                // can list diagnostics and still return true.
                bool validationSuccess = compiler.ValidateCode(completeCode, out List<CompilationDiagnostic> diagnostics);

                if (diagnostics.Count > 0)
                {
                    // The collected text keeps each location for the final log, while the live
                    // lines below show only severity and message.
                    _compilationMessages = string.Join(Environment.NewLine, diagnostics.Select(err => $"{err.Severity}: {err.Message} (Location: {err.Location})"));

                    WriteOutput($"❌ {AppStrings.ValidationErrors}:");

                    foreach (var error in diagnostics)
                    {
                        WriteOutput($"   {error.Severity}: {error.Message}");
                    }
                }
                else WriteOutput($"✅ {AppStrings.ValidationSuccess}!");

                return validationSuccess;
            }, cancellationToken);
        }

        private async Task<bool> GenerateDllAsync(CancellationToken cancellationToken)
        {
            // Compiles the generated tool class into a library on a thread-pool thread.
            return await Task.Run(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();

                WriteOutput($"🔨 {AppStrings.GenerateDll}...");

                string sBasePath = OutputBasePath;

                // The whole previous project folder is removed recursively first, so no file from
                // an earlier build stays in the package.
                if (Directory.Exists(sBasePath))
                    Directory.Delete(sBasePath, true);

                Directory.CreateDirectory(sBasePath);

                // 1. Code generieren
                string toolCode = McpConfigHelper.GetClassFileContent(_config, AppSettings.Current.IsDemoVersion, false);

                // 2. DLL kompilieren
                compiler = new RoslynCompiler();
                // A library named SDDynamicMcpTools, written directly into the output folder.
                compiler.OutputKind = OutputKind.DynamicallyLinkedLibrary;
                compiler.AssemblyName = "SDDynamicMcpTools";
                compiler.OutputPath = Path.Combine(sBasePath, "SDDynamicMcpTools.dll");

                compiler.AddCode(toolCode);

                CompilationResult result = compiler.Compile();

                // Each diagnostic is added to the collected messages and also sent to the live
                // log.
                result.Diagnostics.ForEach(diag =>
                {
                    _compilationMessages += $"{diag.Severity}: {diag.Message} (Location: {diag.Location})" + Environment.NewLine;
                    WriteOutput($"{diag.Severity}: {diag.Message} (Location: {diag.Location})");
                });

                if (result.Success)
                    WriteOutput($"✅ DLL {AppStrings.BuildSuccess}");
                else
                    WriteOutput($"❌ DLL-{AppStrings.BuildError}");

                return result.Success;
            }, cancellationToken);
        }

        private async Task<bool> GenerateExeAsync(CancellationToken cancellationToken)
        {
            #region Checking installed SDK's

            // The EXE path runs on the caller's thread up to its first await, so the SDK check and
            // the folder setup happen before control returns to the UI.
            string[] installedSdks = DotnetPublisher.InstalledDotnetSdk();

            // Fails when the SDK list is null or empty.
            if (installedSdks == null || (installedSdks != null && installedSdks.Length == 0))
            {
                WriteOutput($"❌ {AppStrings.ErrorNoSDKInstalled}");
                return false;
            }

            // Check if .NET 8/9/10 SDK is available
            if (!DotnetPublisher.IsDotnet8SdkInstalled(installedSdks) && !DotnetPublisher.IsDotnet9SdkInstalled(installedSdks) && !DotnetPublisher.IsDotnet10SdkInstalled(installedSdks))
            {
                // Reached when SDKs exist but none passes the .NET 8, 9 or 10 checks; the same
                // message as for no SDK is written.
                WriteOutput($"❌ {AppStrings.ErrorNoSDKInstalled}");
                return false;
            }

            #endregion Checking installed SDK's

            WriteOutput($"📁 {AppStrings.CreateProjectStructure}...");

            // Only ServerEXE uses ASP.NET Core; the flag goes to the csproj, Program.cs and tool
            // class generators.
            bool bUseAspNetCore = SelectedBuildType == BuildType.ServerEXE;

            // Create a temp project directory
            string sBasePath = OutputBasePath;
            // The output folder is cleared in the same way as for the DLL build.
            if (Directory.Exists(sBasePath))
                Directory.Delete(sBasePath, true);
            Directory.CreateDirectory(sBasePath);

            // Sources go to a tmp folder under the application's base directory, wiped first;
            // BuildPackageAsync skips that folder when copying and deletes it at the end.
            string sProjectDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp");
            if (Directory.Exists(sProjectDir))
                Directory.Delete(sProjectDir, true);
            Directory.CreateDirectory(sProjectDir);

            // Create project file
            string sProjectFilePath = Path.Combine(sProjectDir, "SDDynamicMcpTools.csproj");
            // The project file has to exist before PrepareNuGetAsync, which receives its path.
            string sProjectContent = McpConfigHelper.GetCsprojFileContent(bUseAspNetCore);
            await File.WriteAllTextAsync(sProjectFilePath, sProjectContent, cancellationToken);

            // Code generieren
            string sMainCode = McpConfigHelper.GetProgramCSharpCode(AppSettings.Current.IsDemoVersion, AppSettings.Current.DemoValidUntil, bUseAspNetCore);
            // The entry point and the tool class are written as two separate files into the same
            // project folder.
            await File.WriteAllTextAsync(Path.Combine(sProjectDir, "Program.cs"), sMainCode, cancellationToken);

            string sToolCode = McpConfigHelper.GetClassFileContent(_config, AppSettings.Current.IsDemoVersion, bUseAspNetCore);
            await File.WriteAllTextAsync(Path.Combine(sProjectDir, "DynamicMcpTools.cs"), sToolCode, cancellationToken);

            // Prepare NuGet
            if (!await PrepareNuGetAsync(sProjectDir, sProjectFilePath, cancellationToken))
                return false;

            // Publish to get EXE
            WriteOutput("🚀 Start dotnet publish...");

            // Every publish output line is added to the collected messages and to the live log.
            var publisher = new DotnetPublisher();
            publisher.OnOutputReceived += (string line) =>
            {
                _compilationMessages += line + Environment.NewLine;
                WriteOutput(line);
            };

            // Publishes the tmp project into the output folder in Release configuration for
            // net8.0.
            bool bPublishSuccess = await publisher.PublishAsync(sProjectFilePath, sBasePath, "Release", null, "net8.0", false, false);

            if (bPublishSuccess)
                WriteOutput($"✅ EXE {AppStrings.BuildSuccess}");
            else
                WriteOutput($"❌ EXE-{AppStrings.BuildError}");

            return bPublishSuccess;
        }

        /// <summary>
        /// Writes nuget.config into the project folder and then prepares packages for the project
        /// file; a failed config, any failed package or any exception yields false, which stops
        /// GenerateExeAsync before publish.
        /// </summary>
        private async Task<bool> PrepareNuGetAsync(string projectDir, string projectFilePath, CancellationToken cancellationToken)
        {
            try
            {
                WriteOutput("📦 Config NuGet ...");

                // 1. Generate NuGet.config
                var configResult = await NuGetSourceManager.GenerateNuGetConfigAsync(
                    Path.Combine(projectDir, "nuget.config")
                );

                if (!configResult.Success)
                {
                    // The config error from NuGetSourceManager is written after the fixed prefix.
                    WriteOutput($"❌ Fehler beim Erstellen der NuGet.config: {configResult.Error}");
                    return false;
                }

                // 2. Prepare packages
                var results = await NuGetSourceManager.PrepareForBuildAsync(projectFilePath);

                // Every result must succeed; the failing ones are listed with their message and
                // error.
                if (!results.All(r => r.Success))
                {
                    WriteOutput($"❌ NuGet-{AppStrings.BuildError}:");
                    foreach (var result in results.Where(r => !r.Success))
                    {
                        WriteOutput($"   - {result.Message}: {result.Error}");
                    }
                    return false;
                }

                WriteOutput($"✅ NuGet-{AppStrings.BuildSuccess}");
                return true;
            }
            catch (Exception ex)
            {
                WriteOutput($"❌ NuGet-{AppStrings.BuildError}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Forwards lines from the static NuGetSourceManager event into the log box.
        /// </summary>
        private void OnNuGetOutputReceived(string message)
        {
            WriteOutput(message);
        }

        private void WriteOutput(string message)
        {
            // Once the window is closed the box has no handle to invoke on, while a running
            // publish still sends its lines; they are dropped then.
            if (!lstOutput.IsHandleCreated)
                return;

            // Invoke waits until the UI thread has appended the line, so worker threads write
            // lines in the order they produce them.
            if (lstOutput.InvokeRequired)
            {
                lstOutput.Invoke(new Action(() =>
                {
                    lstOutput.AppendText(message + Environment.NewLine);
                    // The caret is moved to the end and scrolled to, so the newest line stays
                    // visible.
                    lstOutput.SelectionStart = lstOutput.Text.Length;
                    lstOutput.ScrollToCaret();
                }));
            }
            else
            {
                lstOutput.AppendText(message + Environment.NewLine);
                lstOutput.SelectionStart = lstOutput.Text.Length;
                lstOutput.ScrollToCaret();
            }
        }

        /// <summary>
        /// Copies the files the built output needs into the output folder, sets the progress bar
        /// and finally opens the folder in Explorer; it is called only after a successful build.
        /// </summary>
        private async void BuildPackageAsync()
        {
            try
            {
                WriteOutput($"📦 {AppStrings.GeneratePackage}...");

                List<string> files = new List<string>();
                // The config file goes into the package first.
                files.Add(txtConfigFile.Text);

                bool bIsServerBuild = SelectedBuildType == BuildType.ServerEXE;

                string currentDir = AppDomain.CurrentDomain.BaseDirectory;

                // Only top-level DLLs of the application directory; names starting with
                // "Syncfusion" are left out.
                string[] dllFiles = Directory.GetFiles(currentDir, "*.dll");

                foreach (var dllFile in dllFiles)
                {
                    if(!Path.GetFileName(dllFile).StartsWith("Syncfusion"))
                            files.Add(dllFile);
                }

                string[] subFolders = Directory.GetDirectories(currentDir);

                // Progress maximum is files plus folders plus extra steps per build type; for
                // example 1 config, 10 DLLs and 4 folders give 15, so DLL uses 18, LocalEXE 19 and
                // ServerEXE 20.
                int iMaxCount = files.Count + subFolders.Length;

                progressBarAdv1.Value = 0;

                switch (SelectedBuildType)
                {
                    case BuildType.DLL:
                        progressBarAdv1.Maximum = iMaxCount + 3;
                        break;

                    case BuildType.LocalEXE:
                        progressBarAdv1.Maximum = iMaxCount + 4;
                        break;

                    case BuildType.ServerEXE:
                        progressBarAdv1.Maximum = iMaxCount + 5;
                        break;
                }

                foreach (var file in files)
                {
                    string target = Path.Combine(OutputBasePath, Path.GetFileName(file));
                    // Existing files are not overwritten, so a file the build already placed in
                    // the folder is kept over a same-named copy from the application directory.
                    if (!File.Exists(target))
                    {
                        File.Copy(file, target, true);
                    }

                    progressBarAdv1.Value += 1;
                }

                foreach (string folder in subFolders)
                {
                    string folderName = Path.GetFileName(folder);

                    // tmp is never copied and nssm only for ServerEXE; for example, a LocalEXE
                    // package gets no nssm folder.
                    if (folderName != "tmp" && (folderName != "nssm" || SelectedBuildType == BuildType.ServerEXE))
                    {
                        string targetFolder = Path.Combine(OutputBasePath, folderName);

                        // A folder that already exists in the output is left as it is; nothing is
                        // merged into it.
                        if (!Directory.Exists(targetFolder))
                        {
                            DirectoryCopy(folder, targetFolder, true);
                        }
                    }

                    progressBarAdv1.Value += 1;
                }

                // Both EXE types get a runtime config file, written with the server flag; DLL
                // packages get none.
                if (SelectedBuildType != BuildType.DLL)
                {
                    string runtimeConfigContent = McpConfigHelper.GetDllRuntimeConfigFileContent(bIsServerBuild);

                    await File.WriteAllTextAsync(Path.Combine(OutputBasePath, "SDDynamicMcpTools.runtimeconfig.json"), runtimeConfigContent);

                    progressBarAdv1.Value += 1;
                }

                // Server builds also get the setup script from an embedded resource and a shortcut
                // that runs it.
                if(bIsServerBuild)
                {
                    string serviceScriptPath = Path.Combine(OutputBasePath, "service-setup.ps1");
                    try
                    {
                        Assembly assembly = Assembly.GetExecutingAssembly();
                        string resourceName = "DorreRel.Resources.service-setup.ps1";

                        // When the resource is not found the stream is null and no script is
                        // written, but the shortcut below is still created.
                        using (Stream? stream = assembly.GetManifestResourceStream(resourceName))
                        {
                            if (stream != null)
                            {
                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    string sScript = await reader.ReadToEndAsync();

                                    // File speichern
                                    await File.WriteAllTextAsync(serviceScriptPath, sScript);
                                }
                            }
                        }

                        // Verknüpfung im Ausgabeordner anlegen
                        string shortcutPath = Path.Combine(OutputBasePath, "service-setup.lnk");

                        // The shortcut is created only when PowerShell exists at this fixed path.
                        string systemPowerShellPath = @"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe";

                        // Prüfen ob PowerShell im System32-Verzeichnis liegt
                        if (File.Exists(systemPowerShellPath))
                        {
                            // WScript.Shell is used through late binding to create the .lnk file.
                            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
                            var shortcut = shell.CreateShortcut(shortcutPath);

                            // The arguments run the script with execution policy Bypass; the
                            // script path is quoted so that spaces in the path survive.
                            shortcut.TargetPath = systemPowerShellPath;

                            // Parameter für den PowerShell-Engine-Aufruf
                            shortcut.Arguments = $"-ExecutionPolicy Bypass -File \"{serviceScriptPath}\"";

                            // Arbeitsverzeichnis auf das PowerShell-Verzeichnis setzen
                            shortcut.WorkingDirectory = Path.GetDirectoryName(systemPowerShellPath);

                            shortcut.Description = "Service Installation";
                            shortcut.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here is only logged; the package run goes on.
                        WriteOutput($"❌ {AppStrings.ErrorSavingFile} service-setup.ps1: {ex.Message}");
                    }

                    progressBarAdv1.Value += 1;
                }

                // PDB files are removed from every level of the output folder; one that cannot be
                // deleted is skipped.
                string[] pdbFiles = Directory.GetFiles(OutputBasePath, "*.pdb", SearchOption.AllDirectories);
                foreach (string pdbFile in pdbFiles)
                {
                    try { File.Delete(pdbFile); }
                    catch { } // Ignorieren falls Datei noch in Verwendung
                }

                // Temporären Ordner löschen
                string tmpOrdner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp");
                // Removes the tmp project folder that GenerateExeAsync created.
                if (Directory.Exists(tmpOrdner))
                {
                    Directory.Delete(tmpOrdner, true);
                }

                // Any steps not counted above are filled so the bar always ends full.
                progressBarAdv1.Value = progressBarAdv1.Maximum;

                WriteOutput($"✅ {AppStrings.Package} {AppStrings.BuildSuccess}");

                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = "explorer.exe",
                    Arguments = OutputBasePath,
                    UseShellExecute = true
                };

                // Explorer opens the finished output folder.
                Process.Start(startInfo);

            }
            catch (Exception ex)
            {
                // Errors are logged and also shown in a message box, because this method is not
                // awaited and its caller cannot catch them.
                WriteOutput($"❌ {AppStrings.Package} {AppStrings.BuildError}: {ex.Message}");
                MessageBoxAdv.Show(this, $"{AppStrings.ErrorGeneratingMCP}: {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recursive copy that overwrites files already in the destination and creates missing
        /// folders; it throws when the source is missing.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
                throw new DirectoryNotFoundException($"{AppStrings.ErrorSourceNotFound}: {sourceDirName}");

            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);

            foreach (var file in dir.GetFiles())
            {
                string targetPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(targetPath, true);
            }

            if (copySubDirs)
            {
                foreach (var subdir in dir.GetDirectories())
                {
                    string targetPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, targetPath, copySubDirs);
                }
            }
        }

        private void frmMCPDeploy_Load(object sender, EventArgs e)
        {
            // Theme and translation are applied before the button captions are read below.
            this.SetVisualTheme(AppSettings.Current.VisualTheme);
            this.TranslateForm(AppSettings.Current.Culture);
            var hIcon = AppImages.ServerDeploy.GetHicon();
            // The icon handle from GetHicon is passed to DestroyIconOnClose.
            this.SetTitleBar(0, Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);

            Size gearIconSize = new Size(56, 56);
            // The generate image follows the button height minus 4, for example 134 gives 130 by
            // 130; the validate image keeps a fixed 56 by 56.
            Size iSfButtonSize = new Size(btnGenerate.Height - 4, btnGenerate.Height - 4);

            btnGenerate.ImageSize = iSfButtonSize;
            btnValidate.ImageSize = gearIconSize;

            btnGenerate.Image = AppImages.ServerDeploy;
            btnValidate.Image = AppImages.Validate;

            // Read after TranslateForm, so these are the translated captions.
            sButtonGenerateDefault = btnGenerate.Text;
            sButtonValidateDefault = btnValidate.Text;

            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
            sfToolTip1.SetTooltipInfo(btnLoadConfigFile, AppStrings.LoadConfigFile, AppImages.LoadFile);
            sfToolTip1.SetTooltipInfo(btnLoadOutputPath, AppStrings.BrowsePath, AppImages.LoadFile);
        }

        private void btnLoadConfigFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = $"{AppStrings.MCPProjectFiles} (*.{Static_Strings.JSONConfigExtension})|*.{Static_Strings.JSONConfigExtension}|{AppStrings.AllFiles} (*.*)|*.*";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The config is parsed before the path is shown, so a parse failure leaves
                        // both the previous config and the previous path text in place.
                        _config = McpConfig.FromJSON(openFileDialog.FileName);

                        txtConfigFile.Text = openFileDialog.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, $"{AppStrings.ErrorLoadingFile}: {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLoadOutputPath_Click(object sender, EventArgs e)
        {
            try
            {
                using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    txtOutputPath.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, $"{AppStrings.ErrorLoadingFile}: {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the inputs, runs the build, then builds the package on success; the finally block
        /// re-enables both buttons in every case.
        /// </summary>
        private async void btnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                if (_config == null)
                {
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The folder must exist, otherwise OutputBasePath would be "".
                if (string.IsNullOrEmpty(txtOutputPath.Text) || !Directory.Exists(txtOutputPath.Text))
                {
                    MessageBoxAdv.Show(this, AppStrings.ErrorPathNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                lstOutput.Text = "";
                btnGenerate.Image = AppImages.Validate;

                btnGenerate.Enabled = false;
                btnValidate.Enabled = false;
                _isValidation = false;

                _busyIndicator.Show(btnGenerate);

                // Cancels any earlier run before this one takes a fresh token.
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();

                try
                {
                    bool result = await GenerateMCPServerAsync(_cancellationTokenSource.Token);
                    btnGenerate.Image = result ? AppImages.Check : AppImages.Error;
                    // Replaces the live log with the collected compiler or publish messages.
                    lstOutput.Text = _compilationMessages;

                    if (result)
                    {
                        // Not awaited: it runs synchronously up to its first await and continues
                        // later on the UI thread, reporting its own errors.
                        BuildPackageAsync();

                        _busyIndicator.Hide();

                        MessageBoxAdv.Show(this, AppStrings.MCPGeneratedSuccessfully, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        _busyIndicator.Hide();

                        MessageBoxAdv.Show(this, AppStrings.MCPGenerationError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (OperationCanceledException)
                {
                    WriteOutput($"🚫 {AppStrings.OperationCancel}");
                    btnGenerate.Image = AppImages.Error;
                }
            }
            catch (Exception ex)
            {
                WriteOutput($"❌ {AppStrings.Error}: {ex.Message}");
                btnGenerate.Image = AppImages.Error;
                MessageBoxAdv.Show(this, $"{AppStrings.ErrorGeneratingMCP}: {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the caption captured in Load.
                btnGenerate.Text = sButtonGenerateDefault;

                btnGenerate.Enabled = true;
                btnValidate.Enabled = true;

                _busyIndicator.Hide();
            }
        }

        /// <summary>
        /// Validation needs only a loaded config, no output folder.
        /// </summary>
        private async void btnValidate_Click(object sender, EventArgs e)
        {
            try
            {
                if (_config == null)
                {
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                lstOutput.Text = "";
                btnValidate.Image = AppImages.Validate;

                btnGenerate.Enabled = false;
                btnValidate.Enabled = false;
                _isValidation = true;

                _busyIndicator.Show(btnValidate);

                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();

                try
                {
                    bool result = await GenerateMCPServerAsync(_cancellationTokenSource.Token);
                    btnValidate.Image = result ? AppImages.Check : AppImages.Error;

                    // Appends the collected messages below the live log instead of replacing it.
                    lstOutput.Text += Environment.NewLine + _compilationMessages;

                    if (!result)
                    {
                        MessageBoxAdv.Show(this, AppStrings.MCPGenerationError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (OperationCanceledException)
                {
                    WriteOutput($"🚫 {AppStrings.ValidationCancel}");
                    btnValidate.Image = AppImages.Error;
                }
            }
            catch (Exception ex)
            {
                WriteOutput($"❌ {AppStrings.Error}: {ex.Message}");
                btnValidate.Image = AppImages.Error;
                MessageBoxAdv.Show(this, $"{AppStrings.ErrorGeneratingMCP}: {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnGenerate.Enabled = true;
                btnValidate.Enabled = true;
                _busyIndicator.Hide();
            }
        }

        /// <summary>
        /// Cancels the running token, removes the static event handler and saves the window state.
        /// </summary>
        private void frmMCPDeploy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Laufende Operationen abbrechen
            _cancellationTokenSource?.Cancel();

            // Event-Handler ordnungsgemäß entfernen
            NuGetSourceManager.OutputReceived -= OnNuGetOutputReceived;

            // Read back by RestoreWindowState in the constructor the next time the form opens.
            WindowStateManager.SaveWindowState(this);
        }

        private void frmMCPDeploy_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the application's help through the settings object.
            AppSettings.Current.ShowHelp();
        }
    }
}
