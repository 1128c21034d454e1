// Stands in for the third-party JSON library's JsonIgnore attribute (no registry serves Epsoft.Json):
// marks a field that JSON serialisation leaves out.
using System;

namespace Epsoft.Json
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JsonIgnoreAttribute : Attribute
    {
    }
}
