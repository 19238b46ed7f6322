/*
 * Base for value encodings bound to a pair of lower and upper data fields. It keeps both field
 * definitions and an optional aggregate, and passes excludeNulls and the filter to the base class
 * with no sort definition. Its identifier and label join the lower and upper parts with a tilde.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public abstract class _RangeValueEncodingDefinition : _ValueEncodingDefinition,
    IRangeValueEncodingDefinition {
    /// <summary>
    /// The sort definition is always null for range encodings, since the base receives null.
    /// </summary>
    public _RangeValueEncodingDefinition(IPlotDefinition plotDefinition,
        IDataFieldDefinition lowerFieldDefinition, IDataFieldDefinition upperFieldDefinition,
        Aggregate? aggregate, bool excludeNulls, IFilterDefinition? filterDefinition) : base(plotDefinition, excludeNulls,
        filterDefinition, null) {
        _lowerFieldDefinition = lowerFieldDefinition;
        _upperFieldDefinition = upperFieldDefinition;
        _aggregate = aggregate;
    }

    // #region interface IValueEncodingDefinition 

    public IDataFieldDefinition _lowerFieldDefinition { get; private set; }
    public IDataFieldDefinition _upperFieldDefinition { get; private set; }

    public Aggregate? _getAggregate() => _aggregate;

    public Aggregate? _aggregate { get; private set; }

    // #endregion

    public override string _getIdentifier() =>
        _lowerFieldDefinition._getDataField()._name + "~" + _upperFieldDefinition._getDataField()._name;

    /// <summary>
    /// Joins the two field labels, so labels Low and High give Low~High; the identifier does the
    /// same with the field names.
    /// </summary>
    public override string _getLabel() => _lowerFieldDefinition!._label + "~" + _upperFieldDefinition!._label;
}
