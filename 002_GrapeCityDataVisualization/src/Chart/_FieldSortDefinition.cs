/*
 * Sort definition that orders by a data field under an aggregate, adding the field and aggregate
 * to the direction kept by _SortDefinition.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart;

public class _FieldSortDefinition : _SortDefinition, IFieldSortDefinition
{
    public _FieldSortDefinition(
        IDataField field,
        bool ascending,
        Aggregate aggregate
    ) : base(ascending)
    {
        this._dataField = field;
        this._aggregate = aggregate;
    }

    public IDataField _dataField { get; private set; }
    public Aggregate _aggregate { get; private set; }

    #region Equals    

    /// <summary>
    /// Equal only when the base check passes, the other is also a field sort, the aggregates match
    /// and the data fields match by their own equalsWith. A plain _SortDefinition with the same
    /// direction is never equal to this.
    /// </summary>
    public override bool equalsWith(ISortDefinition other)
    {
        if (!base.equalsWith(other)) { return false; }
        if(!(other is IFieldSortDefinition)) { return false; }
        var otherFieldSortDefinition = other as IFieldSortDefinition;
        if(this._aggregate != otherFieldSortDefinition._aggregate) { return false; }

        return this._dataField.equalsWith(otherFieldSortDefinition._dataField);
    }

    #endregion

}
