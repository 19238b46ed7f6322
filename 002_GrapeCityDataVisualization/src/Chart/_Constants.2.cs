/*
 * Collects shared chart defaults as compile-time constants, including padding, tick lengths, bar
 * width, animation timings, zoom steps, tick-count caps and font-weight bounds. Because they are
 * const, each value is copied into every referencing assembly when that assembly is compiled, so a
 * change only takes effect in code that is rebuilt.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _Constants
    {
        public const double Precision = 0.01;
        public const double LabelPadding = 2;
        public const double TooltipThreshold = 15;
        /// <summary>
        /// The default bar line stroke is black, written as a hex RGB string.
        /// </summary>
        public const string BarLineStroke = "#000000";
        public const double MiterSize = 4;
        public const double MajorTick = 4;
        public const double MinorTick = 2;
        public const double LogBase = 10;
        public const double AxisOrigin = 0;
        public const double BarWidth = 0.7;
        public const double TextOffset = 0;
        public const double ViewSize = 1;
        public const double AnimationStay = 200;
        public const double SymbolValue = 15;
        public const double NeedleEndOffset = 10;
        public const double AnimationDuration = 200;
        public const double AnimationStartDelay = 0;
        public const double AnimationEndDelay = 0;
        public const double Padding = 0;
        public const double Margin = 0;
        public const double StrokeWidth = 0;


        public const string DataPointTextScope = "DataPoint";
        public const string ClusterTextScope = "Cluster";
        /// <summary>
        /// The zoom-in factor is above 1 and the zoom-out factor is below 1.
        /// </summary>
        public const double ZoomInAcceleratedSpeed = 1.1;
        public const double ZoomOutAcceleratedSpeed = 0.9;
        public const double AxisMaxWidthOrHeight = 0.75;
        public const double AxisSetValueMaxWidthOrHeight = 0.5;
        /// <summary>
        /// The minor-tick cap is twice the major-tick cap.
        /// </summary>
        public const double MaxMajorTickCount = 1000;
        public const double MaxMinorTickCount = 2000;
        public const double _MinFontWeight = 1;
        public const double _MaxFontWeight = 1000;

    }
}
