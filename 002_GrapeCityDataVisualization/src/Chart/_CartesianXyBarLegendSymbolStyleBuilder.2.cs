/*
 * Builds the styles for bar legend symbols in cartesian xy charts through one shared instance. Its
 * only override picks the comparer used to compare data point styles for a legend symbol. When the
 * chart's bar option sets a non-empty horizontal or vertical border radius, the default comparer
 * is used; in every other case the xy bar comparer is used.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Settings;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianXyBarLegendSymbolStyleBuilder : _DefaultLegendSymbolStyleBuilder
    {
        private static ILegendSymbolStyleBuilder _cartesianXyBarLegendSymbolStyleBuilderValue = null;

        /// <summary>
        /// Synchronized locks the method, so concurrent first calls create only one shared
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendSymbolStyleBuilder _cartesianXyBarLegendSymbolStyleBuilder()
        {
            if (_cartesianXyBarLegendSymbolStyleBuilderValue == null)
            {
                _cartesianXyBarLegendSymbolStyleBuilderValue = new _CartesianXyBarLegendSymbolStyleBuilder();
            }
            return _cartesianXyBarLegendSymbolStyleBuilderValue;
        }

        protected override IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            // A null bar option is allowed and is treated as having no border radius.
            IBarOption barOption = legendSymbolView._legendItemView()._data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition()._getDvConfigOption().bar;
            IBorderRadiusOption borderRadius = barOption != null ? barOption.borderRadius : null;
            if (borderRadius != null)
            {
                // Either radius being non-empty is enough to switch to the default comparer.
                if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
                    return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer;
            }

            return _CartesianXyBarLegendSymbolPointViewStyleComparer._cartesianXyBarLegendSymbolPointStyleComparer;
        }
    }
}
