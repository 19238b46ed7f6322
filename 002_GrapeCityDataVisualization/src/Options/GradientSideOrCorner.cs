namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Starts at 0x10000, so the values run from 65536 to 65543 and stay clear of small values like
    /// GradientPositionKeyword's 0 to 4. No member is zero.
    /// </summary>
    public enum GradientSideOrCorner
    {
        /// <summary>
        /// 去左方
        /// </summary>
        ToLeft = 0x10000,
        /// <summary>
        /// 去右方
        /// </summary>
        ToRight,
        /// <summary>
        /// 去顶部
        /// </summary>
        ToTop,
        /// <summary>
        /// 去下方
        /// </summary>
        ToBottom,
        /// <summary>
        /// 去左上
        /// </summary>
        ToLeftTop,
        /// <summary>
        /// 去右上
        /// </summary>
        ToRightTop,
        /// <summary>
        /// 去左下
        /// </summary>
        ToLeftBottom,
        /// <summary>
        /// 去右下
        /// </summary>
        ToRightBottom,
    }
}
