using System.Diagnostics;

namespace DorreRel.Helpers
{
    /// <summary>
    /// Runs the dotnet command line: lists the installed SDKs and publishes a project. Every
    /// output line of a publish is passed on through OnOutputReceived.
    /// </summary>
    public class DotnetPublisher
    {
        public event Action<string>? OnOutputReceived;

        /// <summary>
        /// Lines of `dotnet --list-sdks`, for example "8.0.404 [C:\Program Files\dotnet\sdk]".
        /// Empty when dotnet cannot be started.
        /// </summary>
        public static string[] InstalledDotnetSdk()
        {
            try
            {
                var psi = new ProcessStartInfo("dotnet", "--list-sdks")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using var process = Process.Start(psi)!;
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception)
            {
                return Array.Empty<string>();
            }
        }

        public static bool IsDotnet8SdkInstalled(string[] sdks) => IsSdkInstalled(sdks, 8);

        public static bool IsDotnet9SdkInstalled(string[] sdks) => IsSdkInstalled(sdks, 9);

        public static bool IsDotnet10SdkInstalled(string[] sdks) => IsSdkInstalled(sdks, 10);

        /// <summary>
        /// True when one of the listed SDK versions has the given major version.
        /// </summary>
        private static bool IsSdkInstalled(string[] sdks, int major)
        {
            return sdks != null && sdks.Any(s => s.Trim().StartsWith(major + "."));
        }

        /// <summary>
        /// Runs `dotnet publish` for the project into outputPath. Runtime and self-contained are
        /// passed only with a runtime identifier. Returns true when dotnet exits with 0.
        /// </summary>
        public async Task<bool> PublishAsync(string projectPath, string outputPath, string configuration, string? runtime, string targetFramework, bool selfContained, bool singleFile)
        {
            string arguments = $"publish \"{projectPath}\" -c {configuration} -o \"{outputPath}\" -f {targetFramework}";
            if (!string.IsNullOrEmpty(runtime))
                arguments += $" -r {runtime} --self-contained {selfContained.ToString().ToLowerInvariant()}";
            if (singleFile)
                arguments += " -p:PublishSingleFile=true";

            OnOutputReceived?.Invoke("dotnet " + arguments);
            int exitCode = await RunDotnetAsync(arguments, Path.GetDirectoryName(projectPath), (line, _) => OnOutputReceived?.Invoke(line));
            return exitCode == 0;
        }

        /// <summary>
        /// Runs dotnet with the arguments and hands on each line it writes, with true for
        /// standard error. Returns dotnet's exit code.
        /// </summary>
        internal static async Task<int> RunDotnetAsync(string arguments, string? workingDirectory, Action<string, bool> onLine)
        {
            var psi = new ProcessStartInfo("dotnet", arguments)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = workingDirectory
            };

            using var process = new Process { StartInfo = psi, EnableRaisingEvents = true };
            var exited = new TaskCompletionSource<int>();
            process.OutputDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data, false); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data, true); };
            process.Exited += (s, e) => exited.TrySetResult(process.ExitCode);

            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            int exitCode = await exited.Task;
            // The last lines may still be on their way after Exited; this waits for them.
            process.WaitForExit();
            return exitCode;
        }
    }
}
