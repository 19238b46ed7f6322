/*
 * Provides the shared base for a single layout definition in a chart. It keeps the plot option
 * list handed to the constructor and forwards every configuration, plot area, tooltip, legend
 * policy, palette, value color and symbol lookup to the owner definition, so a layout always
 * reports its owner's settings rather than holding its own. The generic constraint on the owner
 * requires exactly the interfaces these forwarding methods call. Subclasses supply plot traversal,
 * data schema lookup and view creation.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 布局定义基类。
    /// </summary>
    public abstract class _BaseLayoutDefinition<TOwnerDefinition>//Base
        :
        _BaseDefinition<TOwnerDefinition>,
        ILayoutDefinition
        where TOwnerDefinition : class, IDefinition,
            IWithDvConfigOption, IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker,
                IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider {

        /// <summary>
        /// 遍历绘图定义。
        /// </summary>
        public abstract void _traversePlotDefinitions(ITraverseDefinitionCallBack<IPlotDefinition> callback);

        /// <summary>
        /// 获取绘图选项列表。
        /// </summary>
        public List<IPlotOption> _plotOptions { get; private set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _BaseLayoutDefinition(TOwnerDefinition owner, List<IPlotOption> plotOptions) : base(owner) {
            // The list reference is kept as passed; there is no null check, so a null list is
            // stored as null.
            this._plotOptions = plotOptions;
        }

        /// <summary>
        /// 查找数据架构。
        /// </summary>
        public abstract IDataSchema _findDataSchema(string name);

        /// <summary>
        /// 获取 DataVisualization 配置选项。
        /// </summary>
        public IConfigOption _getDvConfigOption() {
            // Each of these getters returns the owner's result unchanged, so a layout and its
            // owner always give the same answer.
            return this._owner._getDvConfigOption();
        }

        /// <summary>
        /// 获取绘图区选项。
        /// </summary>
        public IPlotAreaOption _getPlotAreaOption() {
            return this._owner._getPlotAreaOption();
        }

        /// <summary>
        /// 获取提示定义。
        /// </summary>
        public ITooltipDefinition _getTooltipDefinition() {
            return this._owner._getTooltipDefinition();
        }

        /// <summary>
        /// 创建视图。
        /// </summary>
        public abstract ILayoutView _createView(ILayoutListView ownerView);

        /// <summary>
        /// 获取图例选项选取策略。
        /// </summary>
        public ILegendOptionPickPolicy _getLegendOptionPickPolicy() {
            // The legend pick policy also comes from the owner, so every layout under one owner
            // shares it.
            return this._owner._getLegendOptionPickPolicy();
        }

        /// <summary>
        /// 获取调色板颜色定义。
        /// </summary>
        public IPaletteColorProvider _getPaletteColorProvider() {
            return this._owner._getPaletteColorProvider();
        }

        /// <summary>
        /// 获取数值颜色定义。
        /// </summary>
        public IValueColorProvider _getValueColorProvider() {
            return this._owner._getValueColorProvider();
        }

        /// <summary>
        /// 获取符号定义。
        /// </summary>
        public ISymbolDefinitionProvider _getSymbolDefinitionProvider() {
            // Symbols, like the colour providers above, come from the owner, so plots in different
            // layouts of one owner use the same providers.
            return this._owner._getSymbolDefinitionProvider();
        }
    }
}
