using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot's config.
    /// </summary>
    public interface IPlotConfigOption : IOption
    {
        /// <summary>
        /// specify how the axes will be generated after the plot is created.
        /// </summary>
        AxisMode axisMode { get; set; }  // automatic   attachToExisting Preferred   singleCategory
        /// <summary>
        /// whether display symbol for each data point.
        /// </summary>
        bool? symbols { get; set; }       // boolean
        /// <summary>
        /// whether is a multi-row chart.
        /// </summary>
        bool swapAxes { get; set; }
        /// <summary>
        /// clipping mode.
        /// </summary>
        ClippingMode clippingMode { get; set; }  //  'group', 'trackChecked',  'trackActive', 'none'
        /// <summary>
        /// how the plot displays null values outside the tip or inside the plot should be treated.
        /// </summary>
        ShowNulls showNulls { get; set; }  // 'hasLegend', 'none',  'drop'
        /// <summary>
        /// how the plot displays NaN values within actual range of data should be treated.
        /// </summary>
        ShowNulls showNaNs { get; set; }  // 'hasLegend', 'none',  'drop'
        /// <summary>
        ///  how lines are stretched and positioned between the points.the line plot.
        /// </summary>
        LineAspect lineAspect { get; set; }  //'position', 'order' 如果 "Position" 指定时线条与每个数据点之间的实际大小( unit)之间没有要绘制的引导，它输出一个警告，因为线条可能会随着数据变化。
        /// <summary>
        /// offset distance of plot. 
        /// </summary>
        System.Collections.Generic.List<IValueOption> offset { get; set; }

        /// <summary>
        /// radius of the inner circle of RadialCartesianPlot.
        /// </summary>
        System.Nullable<double> innerRadius { get; set; }
        /// <summary>
        ///  arc of the plot.
        ///  the range of the radar axis's sweeping area.
        ///  unit degree.
        ///  attention: only works for radial plots.
        /// </summary>
        double sweep { get; set; }
        /// <summary>
        /// angle of the start of the plot 'sweeping'.
        ///   the point of the radar axis's sweeping start.
        ///   unit degree.
        ///   attention: only work for radial plot.
        /// </summary>
        double startAngle { get; set; }
        /// <summary>
        /// rules to change the appearance of data points.
        /// </summary>
        System.Collections.Generic.List<IRuleOption> rules { get; set; }

        #region plot style

        /// <summary>
        /// plot element style.
        /// </summary>
        IDataPointStyleOption style { get; set; }
        /// <summary>
        /// plot element's bottom area style.
        /// </summary>
        IDataPointStyleOption altStyle { get; set; }
        /// <summary>
        /// plot element's text style.
        /// </summary>
        ITextStyleOption textStyle { get; set; }
        /// <summary>
        /// plot element's style while moving.
        /// </summary>
        IDataPointStyleOption hoverStyle { get; set; }
        /// <summary>
        /// plot element's text while moving.
        /// </summary>
        System.Collections.Generic.List<IPlotConfigTextOption> text { get; set; }
        /// <summary>
        /// tool's collection of plot.
        /// </summary>
        System.Collections.Generic.List<IPlotConfigTooltipOption> tooltip { get; set; }
        /// <summary>
        /// the selection of a set of plot points as a selection or the tracking of a datapoint or point when clicking a plot.
        /// </summary>
        System.Collections.Generic.List<ITrackerOption> trackers { get; set; }
        /// <summary>
        /// loading animation.
        /// </summary>
        IAnimationOption loadAnimation { get; set; }
        /// <summary>
        /// updating animation.
        /// </summary>
        IAnimationOption updateAnimation { get; set; }
        /// <summary>
        /// hover animation.
        /// </summary>
        IHoverAnimationOption hoverAnimation { get; set; }
        /// <summary>
        /// overlays collection of the plot.
        /// </summary>
        System.Collections.Generic.List<IOverlayOption> overlays { get; set; }
        /// <summary>
        /// text configuration used in all plot types.
        /// </summary>
        ITextPlotConfigOption textConfig { get; set; }
        /// <summary>
        /// plot element's style while selecting.
        /// </summary>
        ISelectionStyleOption selectedStyle { get; set; }
        /// <summary>
        /// plot element's style while  not selecting.
        /// </summary>
        ISelectionStyleOption unselectedStyle { get; set; }
        /// <summary>
        /// plot element's text style while selecting.
        /// </summary>
        ITextStyleOption selectedTextStyle { get; set; }
        /// <summary>
        /// plot element's text style while not selecting.
        /// </summary>
        ITextStyleOption unselectedTextStyle { get; set; }
        /// <summary>
        /// horizontal align of the plot.
        /// </summary>
        System.Nullable<HAlign> hAlign { get; set; }
        /// <summary>
        /// vertical align of the plot.
        /// </summary>
        System.Nullable<VAlign> vAlign { get; set; } // hAlign + vAlign
        /// <summary>
        /// the gap of between plot element.
        /// </summary>
        System.Nullable<double> space { get; set; }
        /// <summary>
        /// the palette of plot.
        /// </summary>
        System.Collections.Generic.List<IPaletteItemOption> palette { get; set; }
        /// <summary>
        /// the shapes of plot.
        /// </summary>
        System.Collections.Generic.List<ISymbolItemOption> shapes { get; set; }
        /// <summary>
        /// the style of series in a plot.
        /// </summary>
        System.Collections.Generic.List<ISeriesStyleOption> seriesStyles { get; set; }
        /// <summary>
        /// configs specifically for bar series.
        /// for waterfall: bottomTotalValue, middleTotalValue, topTotalValue.
        /// </summary>
        IPlotBarOption bar { get; set; }
        /// <summary>
        /// the fill direction of the gradient fill.
        /// </summary>
        System.Nullable<GradientFillDirection> gradientFillDirection { get; set; }    // 'topLeft', 'top', 'topRight', 'right', 'bottomRight', 'bottom', 'bottomLeft', 'left', 'center'
        /// <summary>
        /// configure the plugins part, take effort only if type is set to plugin.
        /// </summary>
        List<IConfigPluginOption> plugins { get; set; }
        /// <summary>
        /// configs for plot zoom.
        /// </summary>
        IZoomConfigOption zoom { get; set; }

        #endregion
    }
}
