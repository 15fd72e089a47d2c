namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// A record a search (ISearch of 012, the Search control of 043) can list and select: its key
    /// and the text shown for it. Here, in 005, so that the entities can implement it.
    /// </summary>
    public interface ISearchable
    {
        object Key { get; set; }

        string DisplayField { get; set; }
    }
}
