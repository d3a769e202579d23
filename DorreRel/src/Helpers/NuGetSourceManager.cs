namespace DorreRel.Helpers
{
    /// <summary>
    /// Prepares the NuGet side of the generated project: writes its nuget.config and restores its
    /// packages. Output lines go to OutputReceived.
    /// </summary>
    public static class NuGetSourceManager
    {
        public const string NuGetSourceName = "nuget.org";
        public const string NuGetSourceUrl = "https://api.nuget.org/v3/index.json";

        public static event Action<string>? OutputReceived;

        /// <summary>
        /// Writes a nuget.config at configPath that names the NuGet feed as package source.
        /// </summary>
        public static async Task<NuGetResult> GenerateNuGetConfigAsync(string configPath)
        {
            try
            {
                string content =
$@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <packageSources>
    <add key=""{NuGetSourceName}"" value=""{NuGetSourceUrl}"" protocolVersion=""3"" />
  </packageSources>
</configuration>
";
                await File.WriteAllTextAsync(configPath, content);
                OutputReceived?.Invoke("nuget.config: " + configPath);
                return new NuGetResult { Success = true, Message = "nuget.config" };
            }
            catch (Exception ex)
            {
                return new NuGetResult { Success = false, Message = "nuget.config", Error = ex.Message };
            }
        }

        /// <summary>
        /// Restores the project's packages with `dotnet restore`. One result per step.
        /// </summary>
        public static async Task<List<NuGetResult>> PrepareForBuildAsync(string projectFilePath)
        {
            var results = new List<NuGetResult>();
            var error = new System.Text.StringBuilder();

            try
            {
                int exitCode = await DotnetPublisher.RunDotnetAsync($"restore \"{projectFilePath}\"", Path.GetDirectoryName(projectFilePath), (line, isError) =>
                {
                    OutputReceived?.Invoke(line);
                    // dotnet restore reports its errors on standard output
                    if (isError || line.Contains(" error ")) lock (error) error.AppendLine(line.Trim());
                });

                results.Add(new NuGetResult
                {
                    Success = exitCode == 0,
                    Message = "dotnet restore " + Path.GetFileName(projectFilePath),
                    Error = exitCode == 0 ? "" : error.ToString()
                });
            }
            catch (Exception ex)
            {
                results.Add(new NuGetResult { Success = false, Message = "dotnet restore", Error = ex.Message });
            }

            return results;
        }
    }

    /// <summary>
    /// Outcome of one NuGet step.
    /// </summary>
    public class NuGetResult
    {
        public bool Success { get; set; }
        public string Message { get; set; } = "";
        public string Error { get; set; } = "";
    }
}
