/*
 * Abstract base for value encodings holding their shared settings: whether nulls are excluded, an
 * optional filter and an optional sort definition. All three are set once by the constructor and
 * have private setters, while subclasses supply the identifier and label.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public abstract class _ValueEncodingDefinition : _EncodingDefinition, IValueEncodingDefinition {
    // #region interface IValueEncodingDefinition 

    public abstract string _getIdentifier();

    public abstract string _getLabel();

    /// <summary>
    /// Read-only outside the class, so the values passed to the constructor are the ones every
    /// caller sees.
    /// </summary>
    public bool _excludeNulls { get; private set; }
    public IFilterDefinition? _filterDefinition { get; private set; }
    public ISortDefinition? _sortDefinition { get; private set; }

    // #endregion

    public _ValueEncodingDefinition(IPlotDefinition plotDefinition, bool excludeNulls,
        IFilterDefinition? filterDefinition, ISortDefinition? sortDefinition) : base(plotDefinition) {
        _excludeNulls = excludeNulls;
        _filterDefinition = filterDefinition;
        _sortDefinition = sortDefinition;
    }
}
