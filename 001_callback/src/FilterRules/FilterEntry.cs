namespace FilterRules
{
    /// <summary>
    /// The entry that the path and file rules decide on.
    /// </summary>
    internal class FilterEntry
    {
    }
}
