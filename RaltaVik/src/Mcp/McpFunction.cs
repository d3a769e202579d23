/*
 * Describes one tool: McpConfig.GetCSharpCode hands each instance, together with the shared
 * DBConnection, to McpFunctionHelper.GetFunctionCSharpCode, which emits the generated code for
 * that tool.
 */
using RaltaVik.Helpers;
using static RaltaVik.Helpers.McpFunctionHelper;

namespace RaltaVik.Mcp
{
    public class McpFunction
    {
        public string ToolName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public string SqlQuery { get; set; } = string.Empty;
        
        public BulkObservableCollection<McpFunctionParameter> InputParameters { get; set; } = new BulkObservableCollection<McpFunctionParameter>();
        public BulkObservableCollection<McpFunctionParameter> ReturnFields { get; set; } = new BulkObservableCollection<McpFunctionParameter>();
    }
}
