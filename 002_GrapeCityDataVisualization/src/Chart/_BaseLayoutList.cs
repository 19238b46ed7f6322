/*
 * Provides the shared base for a definition that holds a list of layouts built from plot and axis
 * options. Layouts are created only on the first traversal, by a shared list builder that receives
 * this object as their parent, and are cached after that. Tooltip, palette, value color and symbol
 * lookups are forwarded to the owner. The owner constraint does not include the configuration,
 * plot area or legend interfaces, so those lookups are left abstract for subclasses, together with
 * data schema lookup.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 布局列表定义的基类。
    /// </summary>
    public abstract class _BaseLayoutListDefinition<TOwnerDefinition>//Base
        :
        _BaseDefinition<TOwnerDefinition>,
        ILayoutListDefinition
        where TOwnerDefinition : class, IDefinition, IWithTooltipDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        /// <summary>
        /// Stays null until the first call to _traverseLayoutDefinition fills it; it is never reset
        /// afterwards.
        /// </summary>
        private List<ILayoutDefinition> _layoutDefinitions;

        /// <summary>
        /// 获取布局选项列表。
        /// </summary>
        public List<IPlotOption> _plotOptions { get; private set; }

        /// <summary>
        /// 获取坐标轴选项列表。
        /// </summary>
        public List<IAxisOption> _axisOptions { get; private set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _BaseLayoutListDefinition(
            TOwnerDefinition owner, 
            List<IPlotOption> plotOptions, 
            List<IAxisOption> axisOptions
        ) 
        : base(owner)
        {
            // Both option lists are stored as given and are read again only when the layouts are
            // first built.
            this._plotOptions = plotOptions;
            this._axisOptions = axisOptions;
        }

        /// <summary>
        /// 查找数据架构。
        /// </summary>
        public abstract IDataSchema _findDataSchema(string name);

        /// <summary>
        /// 获取 DataVisualization 配置选项。
        /// </summary>
        public abstract IConfigOption _getDvConfigOption();

        /// <summary>
        /// 获取绘图区选项。
        /// </summary>
        public abstract IPlotAreaOption _getPlotAreaOption();

        /// <summary>
        /// 获取提示定义。
        /// </summary>
        public ITooltipDefinition _getTooltipDefinition() {
            // Layouts built with this object as their parent can reach the owner's tooltip
            // definition through this method.
            return this._owner._getTooltipDefinition();
        }

        /// <summary>
        /// 获取图例选项选取策略。
        /// </summary>
        public abstract ILegendOptionPickPolicy _getLegendOptionPickPolicy();

        /// <summary>
        /// 遍历布局定义。
        /// </summary>
        public void _traverseLayoutDefinition(ITraverseDefinitionCallBack<ILayoutDefinition> callback) {
            // The build runs once, on the first traversal. Later calls reuse the cached list, so
            // changes made to the option lists after that point are not picked up.
            if (this._layoutDefinitions == null) {
                // This object is passed as the parent definition, so each built layout's owner
                // lookups come back through this class.
                this._layoutDefinitions = _LayoutDefinitionListBuilder.__layoutDefinitionListBuilder._buildLayoutDefinitions(this, this._plotOptions, this._axisOptions);
            }
            // If the builder returns an empty list, the callback is never invoked.
            foreach (var i in this._layoutDefinitions) {
                // The callback is called once per layout, in list order.
                callback(i);
            }
        }

        /// <summary>
        /// 获取调色板颜色定义。
        /// </summary>
        public IPaletteColorProvider _getPaletteColorProvider() {
            // The palette and value colour providers come from the owner, so every layout in the
            // list shares them.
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
            return this._owner._getSymbolDefinitionProvider();
        }
    }
}
