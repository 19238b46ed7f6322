/*
 * Itemized colour legend backed by a values-name encoding definition, which builds a values-name
 * data-point data model from itself. It merges with another definition only when the base check
 * passes, both share the same plot definition, and the other is also a values-name encoding
 * legend. Unlike the custom legend, it compares no further encoding details.
 */
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _ValuesNameEncodingLegendDefinition
    /// </summary>
    public class _ValuesNameEncodingLegendDefinition : _BaseEncodingLegendDefinition<IValuesNameLegendEncodingDefinition>, IValuesNameEncodingLegendDefinition
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <param name="encodingDefinition"></param>
        public _ValuesNameEncodingLegendDefinition(IPlotDefinition plotDefinition, IValuesNameLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, GrapeCity.DataVisualization.Options.LegendType.Color, _LegendVisualType.Itemized, encodingDefinition)
        { }
        /// <summary>
        /// _getValuesNameLegendEncodingDefinition
        /// </summary>
        /// <returns></returns>
        public IValuesNameLegendEncodingDefinition _getValuesNameLegendEncodingDefinition()
        {
            // Returns the encoding definition given to the constructor, as the base class stores
            // it.
            return this._encodingDefinition;
        }

        /// <summary>
        /// _createDataModel
        /// </summary>
        /// <returns></returns>
        public override ILegendDataModel _createDataModel()
        {
            // A new data model bound to this definition is made on each call.
            return new _ValuesNameDataPointItemizedLegendDataModel(this);
        }
        /// <summary>
        /// _canMergeWith
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            // Owners are compared by reference, so legends from different plots never merge.
            if (_owner != definition._getPlotDefinition())
            {
                return false;
            }

            // Any definition of another kind is refused; past this check, any values-name legend
            // on the same plot merges.
            if (!(definition is IValuesNameEncodingLegendDefinition))
            {
                return false;
            }

            return true;
        }
    }
}
