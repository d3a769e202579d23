/*
 * Describes one input parameter or return field of a tool; a new instance is a required string
 * input with an empty name, description and value.
 */
using System;
using System.Data;

namespace RaltaVik.Mcp
{
    public class McpFunctionParameter
    {
        public string Name { get; set; } = string.Empty;
        public DbType Type { get; set; } = DbType.String;
        public string Description { get; set; } = string.Empty;
        public bool IsRequired { get; set; } = true;
        public bool IsInput { get; set; } = true;
        public string Value { get; set; } = string.Empty;

       }
}
