// Stands in for FastReport's report parameter class (FastReport.Data.Parameter); the views only
// test an item against this type.
namespace FastReport.Data
{
    public class Parameter
    {
    }
}
