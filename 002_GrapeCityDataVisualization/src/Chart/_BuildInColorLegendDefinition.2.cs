/*
 * Defines a placeholder color legend for a plot that has no encoding definition. Title, format,
 * sort and legend option are all null. Its data model is an empty color legend model, and it never
 * merges with another legend.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /**
    * @hidden
    * @private
    */
    public class _BuildInColorLegendDefinition : _BaseEncodingLegendDefinition<ILegendEncodingDefinition>
    {
        /// <summary>
        /// The null passed as the last base argument means there is no encoding definition behind
        /// this legend.
        /// </summary>
        public _BuildInColorLegendDefinition(IPlotDefinition plotDefinition) : base(
              plotDefinition,
              LegendType.Color,
              LegendVisualType.Query,
              null)
        {
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _EmptyColorLegendDataModel(this);
        }

        public override string _getTitle()
        {
            return null;
        }

        public override string _getFormat()
        {
            return null;
        }

        public override ISortDefinition _getSortDefinition()
        {
            return null;
        }

        public override ILegendOption _getLegendOption()
        {
            return null;
        }

        /// <summary>
        /// Always false, so this legend is never combined with any other legend definition.
        /// </summary>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            return false;
        }
    }
}
