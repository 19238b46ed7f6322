/*
 * Builds the legend symbol for overlay legend items. When the item view's data is an
 * `IOverlayLegendItemDataModel`, it creates an `_OverlayLineSymbol` styled by that data's symbol
 * style builder; for any other data it returns null.
 */
using System;
using System.Collections.Generic;


using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _OverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public _OverlayLegendSymbolViewBuilder()
        {
            // No comparer is supplied, so this property is always null for this builder.
            _plotConfigOptionUsageEqualityComparer = null;
        }

        /// <summary>
        /// 创建图标
        /// </summary>
        /// <param name="legendItemView">系列图例模板基础数据模型</param>
        /// <param name="plotDefinition">系列的定义模型</param>
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // Item data of any other type gets no symbol and the method returns null.
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                ILegendSymbolStyleBuilder legendSymbolStyleBuilder = ((legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder());
                return new _OverlayLineSymbol(legendItemView, legendSymbolStyleBuilder);
            }
            return null;
        }
    }
}
