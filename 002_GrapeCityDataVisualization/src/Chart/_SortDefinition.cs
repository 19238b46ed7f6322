/*
 * Base sort definition that records only the sort direction and compares it.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart;

public class _SortDefinition : ISortDefinition
{
    public _SortDefinition(bool ascending)
    {
        this._isAscending = ascending;
    }

    public bool _isAscending { get; private set; }

    /// <summary>
    /// Null is never equal and the same instance always is; otherwise two definitions match when
    /// their directions match. Subclasses add their own checks to this one.
    /// </summary>
    public virtual bool equalsWith(ISortDefinition other)
    {
        if(other == null) { return false; }
        if(this == other) { return true;}
        return this._isAscending == other._isAscending;
    }
}
