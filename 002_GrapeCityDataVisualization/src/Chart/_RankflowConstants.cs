/*
 * Holds shared rankflow constants: the text-scope names that label options can target, minimum
 * sizes, a default separation space, and fill colours as hex strings.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowConstants
    {
        /// <summary>
        /// These six scope strings match the first six entries of the scope list built in the
        /// rankflow plot definition's constructor, which adds "Number".
        /// </summary>
        public const string _TitleTextScope = "OverallColumn";

        public const string _FlowTitleTextScope = "OverallItem";

        public const string _FlowHeadRankTextScope = "OverallRank";

        public const string _FlowLeftRankTextScope = "LeftRank";

        public const string _FlowRightRankTextScope = "RightRank";

        public const string _CategoryTitleTextScope = "FlowColumn";

        public const double _MinFlowRankViewWidth = 12.0D;

        public const double _MinRankflowNodeSize = 12.0D;

        public const double _DefaultSeparationSpace = 20.0D;

        public const string _FlowHeadRankViewFill = "#575856";

        public const string _FlowRankViewFill = "#929497";

        public const string _FlowLabelViewTextFill = "#ffffff";

    }
}
