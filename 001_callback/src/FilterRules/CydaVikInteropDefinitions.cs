/*
 * Declares two rule contracts for matching and accepting filter entries.
 */
namespace FilterRules
{
    internal interface IPathRule
    {
        bool Matches(FilterEntry entry, string pattern);
    }

    internal interface IFileRule
    {
        bool Accepts(FilterEntry entry);
    }
}
