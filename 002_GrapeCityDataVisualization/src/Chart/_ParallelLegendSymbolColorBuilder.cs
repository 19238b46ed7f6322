/*
 * Chooses the fill color of a legend symbol in a parallel chart, through a shared instance.
 * Candidate colors are checked in order, and each later non-null one replaces the earlier one.
 * First comes the related point views' color, used only for legends of Shape type that are not
 * also of Color type. Next is the legend item data's color, then the legend view's icon color. If
 * all are null, the default CSS style color is used.
 */
using GrapeCity.DataVisualization.Options;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelLegendSymbolColorBuilder : ILegendSymbolColorBuilder
    {
        private static ILegendSymbolColorBuilder s_instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [return: PublicAPI]
        public static ILegendSymbolColorBuilder _legendSymbolColorBuilder()
        {
            if (s_instance == null)
            {
                s_instance = new _ParallelLegendSymbolColorBuilder();
            }
            return s_instance;
        }

        [CanBeNull]
        public IColor _buildLegendSymbolColor([NotNull] ILegendSymbolView legendSymbolView)
        {
            ILegendItemView legendItemView = legendSymbolView._legendItemView();

            IColor pointViewColor = null;

            if (_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Shape))
            {
                if (!_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.Color))
                {
                    pointViewColor = _LegendUtility._getRelatedPointViewsColor(legendSymbolView);
                }
            }

            IColor dataPointColor = legendItemView._data._color();
            // A color on the item data overrides the color taken from the related point views.
            if (dataPointColor != null)
            {
                pointViewColor = dataPointColor;
            }

            IColor viewColor = legendItemView._getLegendView()._iconColor();
            // The legend view's icon color takes precedence over every other source.
            if (viewColor != null)
            {
                pointViewColor = viewColor;
            }

            if (pointViewColor == null)
            {
                pointViewColor = _CssColor._defaultStyleColor();
            }

            return pointViewColor;
        }
    }
}
