/*
 * Definition for text plots on Cartesian axes. It never swaps axes, builds encodings with the text
 * encodings builder, creates a text plot view for Cartesian plot data and reports no mirror
 * support.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <inheritdoc />
    public class _TextCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, ITextCartesianPlotDefinition
        where TOwner : class, ILayoutDefinition
    {
        public _TextCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder)
        {
        }

        /// <inheritdoc />
        public override bool _getSwapAxes()
        {
            // Axes stay unswapped whatever the plot option says.
            return false;
        }

        /// <inheritdoc />
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return (new _TextEncodingsDefinitionBuilder())._buildEncodingsDefinition(this, option);
        }

        /// <inheritdoc />
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            switch (plotData)
            {
                case ICartesianPlotData pd:
                    // Non-Cartesian plot data falls to the default branch and gets no view.
                    return new _TextCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
                default:
                    return null;
            }
        }

        /// <summary>
        /// <inheritdoc cref="IPlotDefinition._supportMirror" />
        /// </summary>
        public override bool _supportMirror()
        {
            return false;
        }

        /// <inheritdoc />
        public override string _getCoordinateSystemType()
        {
            // Because _supportMirror returns false, the && short-circuits before the mirror detail
            // encoding is read. The text categories type is therefore returned unless a subclass
            // overrides _supportMirror.
            return _supportMirror() && _getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition() != null ? _MirrorTextCategoriesCoordinateSystemDefinition._type : _TextCategoriesCoordinateSystemDefinition._type;
        }
    }
}
