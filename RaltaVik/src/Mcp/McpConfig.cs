using RaltaVik.Authorization;
using RaltaVik.Helpers;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;


namespace RaltaVik.Mcp
{
    public class McpConfig
    {
        public string ProjectName { get; set; } = string.Empty; 
        public string Version { get; set; } = "1.1.0";
        public int Port { get; set; } = 3001;
        public string ServerPath { get; set; } = "http://localhost";

        public AuthenticationSettings AuthSettings { get; set; } = new AuthenticationSettings();
           
        public McpDBConnection DBConnection { get; set; } = new McpDBConnection();
        public BulkObservableCollection<McpFunction> Functions { get; set; } = new BulkObservableCollection<McpFunction>();

        /// <summary>
        /// Loads a McpConfig from a JSON file.
        /// </summary>
        /// <param name="filePath">json or solution file path</param>
        /// <returns>Returns the McpConfig or an exception.</returns>
        public static McpConfig FromJSON(string filePath)
        {
            McpConfig? config = null; 

            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    throw new ArgumentException("JSON string cannot be null or empty.", nameof(filePath));
                }


                if (System.IO.File.Exists(filePath))
                {
                    // Read the file contents if the path exists and deserialize it into a McpConfig object
                    config = System.Text.Json.JsonSerializer.Deserialize<McpConfig>(System.IO.File.ReadAllText(filePath));
                }
                else
                {
                    // If the path does not exist check json path (Exception)
                    throw new ArgumentException("File does not exist: " + filePath, nameof(filePath));
                }

                }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to deserialize JSON to McpConfig.", ex);
            }
            
            return config!; // return of object
        }
        
        /// <summary>
        /// Saves the McpConfig to a file.
        /// </summary>
        /// <param name="filePath">Path, where the file is to be saved.</param>
        /// <returns>True or an exception if unsucessfull</returns>
        public bool ToJSON(string filePath)
        {
            bool bRet = false;

            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    throw new ArgumentException("File path cannot be null or empty.", nameof(filePath));
                }

                var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true,  };
                string jsonString = System.Text.Json.JsonSerializer.Serialize(this, options);

                System.IO.File.WriteAllText(filePath, jsonString);
                bRet = true;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to serialize McpConfig to JSON.", ex);
            }

            return bRet;
        }

        /// <summary>
        /// Generates a C# code string for the MCP functions defined in this configuration.
        /// </summary>
        /// <param name="topPercent">  Percantage of function to be set in the answer. </param>
        public string GetCSharpCode(int topPercent=100)
        {
            
            if (DBConnection == null)
            {
                throw new InvalidOperationException("DBConnection is not set.");
            }

            if (Functions == null || !Functions.Any())
            {
                throw new InvalidOperationException("No functions defined in the configuration.");
            }


            var sb = new StringBuilder();
            sb.AppendLine("// Generated C# code by ZenlaVik's DorreRel for " + ProjectName);
            sb.AppendLine("[McpServerToolType]");
            sb.AppendLine($"public static class {ProjectName.Replace(" ", "_")}");
            sb.AppendLine("{");

            // determine the number of functons => compare with 25% (if demo)
            int functionCount = this.Functions.Count;

            int functionsToProcess = (int)Math.Ceiling((double)functionCount * topPercent / 100.0);

            // to be sure the result dont exceed total function count
            functionsToProcess = Math.Min(functionsToProcess, functionCount);

            // Generates C# code for each function
            foreach (var function in this.Functions.Take(functionsToProcess))
            {
                sb.AppendLine(Helpers.McpFunctionHelper.GetFunctionCSharpCode(function, this.DBConnection));
                sb.AppendLine(); // Leerzeile zwischen den Methoden                
            }

            sb.AppendLine("}");
            return sb.ToString();
        }
    }   
}
