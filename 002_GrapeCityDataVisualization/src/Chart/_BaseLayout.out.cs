// Copies kept out of the build, moved unchanged from _BaseLayout.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Plugin;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infra;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// 点布局列表定义。
    /// </summary>
    public class _PointLayoutListDefinition
        :
        _BaseLayoutListDefinition<ILayoutDefinition>
    {

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _PointLayoutListDefinition(ILayoutDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions) : base(owner, plotOptions, axisOptions) {
        }

        /// <summary>
        /// 查找数据架构。
        /// </summary>
        public override IDataSchema _findDataSchema(string name) {
            return this._owner._findDataSchema(name);
        }

        /// <summary>
        /// 获取 DataVisualization 配置选项。
        /// </summary>
        public override IConfigOption _getDvConfigOption() {
            return this._owner._getDvConfigOption();
        }

        /// <summary>
        /// 获取绘图区选项。
        /// </summary>
        public override IPlotAreaOption _getPlotAreaOption() {
            return this._owner._getPlotAreaOption();
        }

        /// <summary>
        /// 获取图例选项选取策略。
        /// </summary>
        public override ILegendOptionPickPolicy _getLegendOptionPickPolicy() {
            return this._owner._getLegendOptionPickPolicy();
        }
    }
}
