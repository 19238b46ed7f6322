/*
 * Holds the fixed scope names, minimum sizes, column spacing and colors of a rankflow chart. The
 * rankflow plot definition compares text option scopes against the six scope strings to decide
 * which text options become rankflow labels.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowConstants
    {
        //流图标题标记
        public const String _TitleTextScope = "OverallColumn";
        //流图及单元素标题标记
        public const String _FlowTitleTextScope = "OverallItem";
        //流图左右排名标记
        public const String _FlowHeadRankTextScope = "OverallRank";
        //单元素左侧的排名标记
        public const String _FlowLeftRankTextScope = "LeftRank";
        //单元素右侧的排名标记
        public const String _FlowRightRankTextScope = "RightRank";
        //流图第二列标记
        public const String _CategoryTitleTextScope = "FlowColumn";
        //流排名区域的最小宽度
        public const Double _MinFlowRankViewWidth = 12F;
        //流图元素的最小高度
        public const Double _MinRankflowNodeSize = 12F;
        //流图各列之间的间距
        public const Double _DefaultSeparationSpace = 20;
        //流图左右排名背景色
        public const String _FlowHeadRankViewFill = "#575856";
        //流图左右排名背景色
        public const String _FlowRankViewFill = "#929497";
        //流图标签文本色
        public const String _FlowLabelViewTextFill = "#ffffff";
    }
}
