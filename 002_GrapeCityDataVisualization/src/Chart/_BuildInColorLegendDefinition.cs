/*
 * Defines a built-in colour legend that has no encoding definition, title, format, sort or legend
 * option. Its data model is always an empty colour legend model. It reports the Color legend type
 * with the built-in visual type, and it accepts a merge with any other legend definition.
 */
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BuildInColorLegendDefinition
    /// </summary>
    public class _BuildInColorLegendDefinition : _BaseEncodingLegendDefinition<ILegendEncodingDefinition>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDefinition"></param>
        public _BuildInColorLegendDefinition(IPlotDefinition plotDefinition)
            : base(plotDefinition, LegendType.Color, _LegendVisualType.Buildin, null)
        { }

        /// <summary>
        /// _createDataModel
        /// </summary>
        /// <returns></returns>
        public override ILegendDataModel _createDataModel()
        {
            // A new empty colour model tied back to this definition is made on every call.
            return new _EmptyColorLegendDataModel(this);
        }

        /// <summary>
        /// _getTitle
        /// </summary>
        /// <returns></returns>
        public override string _getTitle()
        {
            // Title, format, sort and option are all null unconditionally, so any consumer must
            // cope with null for this legend.
            return null;
        }

        /// <summary>
        /// _getFormat
        /// </summary>
        /// <returns></returns>
        public override string _getFormat()
        {
            return null;
        }

        /// <summary>
        /// _getSortDefinition
        /// </summary>
        /// <returns></returns>
        public override ISortDefinition _getSortDefinition()
        {
            return null;
        }

        /// <summary>
        /// _getLegendOption
        /// </summary>
        /// <returns></returns>
        public override ILegendOption _getLegendOption()
        {
            return null;
        }

        /// <summary>
        /// _canMergeWith
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            // Always true, so this definition never blocks a merge, whatever the other
            // definition's kind or plot.
            return true;
        }
    }
}
