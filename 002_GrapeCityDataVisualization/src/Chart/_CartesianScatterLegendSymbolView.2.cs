/*
 * Draws legend symbols for Cartesian scatter series. The constructor wires a Cartesian color
 * builder and, unless a style builder is passed, the scatter default. Style and size then follow
 * the related series style, and the color shared by the related point views is cached after its
 * first lookup.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianScatterLegendSymbolView : _LegendSymbolView, ICartesianLegendSymbolView, ILegendSymbolView, IRectangleLayoutView, IView, IQueryInterface, ILegendItemSymbolModel, IViewModel, IModel, IShapeModel
    {
        private IColor _sameColor1;
        public _CartesianScatterLegendSymbolView(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), (styleBuilder != null ? styleBuilder : _CartesianScatterLegendSymbolStyleBuilder._cartesianScatterLegendSymbolStyleBuilder()))
        {
        }

        protected override void _applyOther()
        {
            // The series style is merged into the symbol's data-point style only when the legend
            // is not of Color type.
            if (!_LegendUtility._isType(_legendItemView()._data._getIItemizedLegendDataModel(), GrapeCity.DataVisualization.Options.LegendType.Color))
            {
                GrapeCity.DataVisualization.Options.ISeriesStyleOption a = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (a != null)
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), a);
            }
        }

        public IColor _sameColor()
        {
            // Looked up lazily and cached; a null result is looked up again on the next call.
            if (_sameColor1 == null)
                _sameColor1 = _LegendUtility._getRelatedPointViewsColor(this);
            return _sameColor1;
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            // An explicit item size, a hidden symbol, a missing series style, or a series style
            // without symbolSize all fall back to the base size.
            if (_legendItemView()._data._size != null) return base._calculateSymbolSize(render);
            if (_showSymbol() == false) return base._calculateSymbolSize(render);
            GrapeCity.DataVisualization.Options.ISeriesStyleOption a = _LegendUtility._getRelativedSeriesViewStyle(this);
            if (a == null) return base._calculateSymbolSize(render);
            // Only a set series symbolSize leads to measuring, and the measurement uses a fixed
            // 15, not the symbolSize value.
            if (a.symbolSize != null) return _measureSymbolSize(render, 15);
            return base._calculateSymbolSize(render);
        }
    }
}
