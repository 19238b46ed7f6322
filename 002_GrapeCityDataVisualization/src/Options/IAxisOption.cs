/*
 * Gathers the settings of one axis: the plots it serves, its title and position, range limits,
 * scale, units and ticks, grids, styles, labels, sizing and plugins. Most members are nullable, so
 * an unset value stays distinct from a false or zero one. majorGrid, minorGrid, axisPadding and
 * groupGrid are plain values and always carry a value.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IAxisOption : IOption
    {
        AxisType type { get; set; }
        /// <summary>
        /// Names of the plots linked to this axis.
        /// </summary>
        List<string> plots { get; set; }
        string title { get; set; }
        /// <summary>
        /// Nullable, so an unset position stays distinct from AxisPosition.None.
        /// </summary>
        AxisPosition? position { get; set; }
        /// <summary>
        /// 坐标轴工具提示的配置
        /// </summary>
        IPlotConfigTooltipOption tooltip { get; set; }

        //Suppress Warning 2087
        /// <summary>
        /// 坐标轴指示器的配置
        /// </summary>
        List<ITrackerOption> trackers { get; set; }
        OverlappingLabels? overlappingLabels { get; set; }
        /// <summary>
        /// Labels reuse AxisPosition, so label placement is also none, near or far.
        /// </summary>
        AxisPosition? labels { get; set; }
        IValueOption min { get; set; }
        IValueOption max { get; set; }
        IFormatOption format { get; set; }
        IValueScaleOption scale { get; set; }
        bool? percentage { get; set; }
        IStyleOption style { get; set; }
        ITextStyleOption textStyle { get; set; }
        ITextStyleOption hoverStyle { get; set; }
        ILabelStyleOption labelStyle { get; set; }
        ILabelStyleOption titleStyle { get; set; }
        /// <summary>
        /// Each of the major and minor units pairs a nullable step value with an optional date
        /// mode.
        /// </summary>
        IAxisUnitOption majorUnit { get; set; }
        IAxisUnitOption minorUnit { get; set; }
        DateMode? dateMode { get; set; }
        TickMark? majorTicks { get; set; }
        TickMark? minorTicks { get; set; }
        double? majorTickSize { get; set; }
        double? minorTickSize { get; set; }
        IStyleOption majorTickStyle { get; set; }
        IStyleOption minorTickStyle { get; set; }
        bool majorGrid { get; set; }
        bool minorGrid { get; set; }
        IStyleOption majorGridStyle { get; set; }
        IStyleOption minorGridStyle { get; set; }
        IStyleOption lineStyle { get; set; }
        double? origin { get; set; }
        bool? reversed { get; set; }
        /// <summary>
        /// A list of nullable angles rather than a single angle.
        /// </summary>
        List<double?> labelAngle { get; set; }
        bool? axisLine { get; set; }
        double? logBase { get; set; }
        HAlign? labelAlignment { get; set; }
        IValueOption width { get; set; }
        IValueOption height { get; set; }
        IValueOption maxWidth { get; set; }
        IValueOption maxHeight { get; set; }
        /// <summary>
        /// 可视大小
        /// <para>
        /// 可视范围的个数
        /// </para>
        /// </summary>
        //Suppress Warning 2084
        double? viewSize { get; set; }
        /// <summary>
        /// 是否显示滚动条
        /// </summary>
        //Suppress Warning 2084
        bool? scrollbarVisible { get; set; }

        /// <summary>
        /// 组间分隔
        /// </summary>
        //Suppress Warning 2076
        TickMark groupGrid { get; set; }
        /// <summary>
        /// 组间分隔线的样式
        /// </summary>
        //Suppress Warning 2076
        IStyleOption groupGridStyle { get; set; }
        //Suppress Warning 2077
        bool? useActualMax { get; set; }
        /// <summary>
        /// Pairs with useActualMax above for the low end of the range.
        /// </summary>
        bool? useActualMin { get; set; }
        List<IRuleOption> rules { get; set; }
        IUnitLabelOption unitLabel { get; set; }
        double axisPadding { get; set; }

        /// <summary>
        /// 无默认值
        /// </summary>
        List<string> labelTemplate { get; set; }

        List<IConfigPluginOption> plugins { get; set; }
        /// <summary>
        /// A free string that names this axis.
        /// </summary>
        string name { get; set; }
    }
}
