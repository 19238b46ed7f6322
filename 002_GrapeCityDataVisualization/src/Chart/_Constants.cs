/*
 * Holds shared numeric and string constants for chart layout, ticks, labels, animation, zooming
 * and date formatting, plus a switch-based mapping from one integer code to another.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _Constants
  {
    public const double Precision = 0.01;

    public const string WATERFALL_CONNECTOR_LINE_TYPE_1 = "waterfallConnectorLine";

    public const double LabelPadding = 2;

    public const double TooltipThreshold = 15;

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
    /// Zoom multipliers: the zoom-in factor is above 1 and the zoom-out factor below 1, and they
    /// are not reciprocals of each other.
    /// </summary>
    public const double ZoomInAcceleratedSpeed = 1.1;

    public const double ZoomOutAcceleratedSpeed = 0.9;

    public const double AxisMaxWidthOrHeight = 0.75;

    public const double AxisSetValueMaxWidthOrHeight = 0.5;

    /// <summary>
    /// Caps on tick counts; the minor cap is twice the major cap.
    /// </summary>
    public const double MaxMajorTickCount = 1000;

    public const double MaxMinorTickCount = 2000;

    /// <summary>
    /// Font weight bounds span the CSS numeric weight range of 1 to 1000.
    /// </summary>
    public const double _MinFontWeight = 1;

    public const double _MaxFontWeight = 1000;

    public const double _PI_THRESHOLD_FOR_DOUBLE = 1E-08;

    public const double _ParallelRateMin = 0.05;

    /// <summary>
    /// A .NET custom date format with a four-digit year, a literal T, 24-hour time with
    /// milliseconds, and K for time zone information.
    /// </summary>
    public const string isoTimeFormat = "yyyy-MM-ddTHH:mm:ss.fffK";

    /// <summary>
    /// Maps an integer code to another integer: the outer switch dispatches on the code minus a
    /// computed offset, and several cases are grouped to share one return expression.
    /// </summary>
    internal static int _mapCode(int code)
    {
      switch (code - unchecked((335135152 ^ 493555291) + -244502406))
      {
        case 5:
          return ~((-9561817 ^ -9561593) >> 4);

        case 0:
          return unchecked(-(345605922 ^ 345605986));

        case 3:
          return unchecked(-256227528 - -349720841) ^ -93493361;

        case 6:
          return unchecked(~(501059177 - -74024400) - -575083515);

        case 9:
          return ~unchecked(~505816588 - -505816612);

        case 15:
          return unchecked(~(671119659 - -527463536 + -583998712) - -614584462);

        case 12:
          return ~(~unchecked(-(-593670674)) ^ -593670670);

        case 19:
          return unchecked(-~-(273)) >> 4;

        case 16:
          return unchecked((55434098 ^ 590782615) - 544963562) << 4 >> 2;

        case 14:
          return unchecked((22060134 >> 1) - -136916199) ^ -147946249;

        case 18:
          return -144 << 4 >> 7;

        case 1:
        case 2:
        case 4:
        case 7:
        case 8:
        case 10:
        case 11:
        case 13:
        case 17:
          return unchecked(-(-473168112 + 473168113));

        // Codes that match none of the outer cases get a second try against a different computed
        // offset before reaching the same fallback expression that the grouped cases use.
        default:
          switch (code - ~unchecked(~307477738 + 307477613))
          {
            case 0:
              return unchecked(654170316 - 654170567);

            case 1:
              return unchecked((-331792229 ^ -205627128) + -528949693);

            case 4:
              return unchecked((435724604 ^ 490979992) + -79389850);
          }

          return unchecked(-(-473168112 + 473168113));
      }
    }
  }
}
