/*
 * Holds four double offsets, one per side, that give how far content reaches past the layout
 * bounds. Each side can be read through a read-write property or through a getter method. Both
 * read the same backing field, so a value set through the property is what the matching getter
 * returns.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 布局中的填充量内容
    /// 
    /// 包含 datalabel 超出布局边界的填充量
    /// 包含 切片图表超出的部分填充量
    /// </summary>
    public class _Padding : IPadding
    {
        /// <summary>
        /// 超出限制的左侧偏移量
        /// </summary>
        private double _leftValue;

        /// <summary>
        /// 超出限制的右侧偏移量
        /// </summary>
        private double _rightValue;

        /// <summary>
        /// 超出限制的上侧偏移量
        /// </summary>
        private double _topValue;

        /// <summary>
        /// 超出限制的下侧偏移量
        /// </summary>
        private double _bottomValue;

        public double _left {
            get { return this._leftValue; }
            set { this._leftValue = value; }
        }

        public double _right {
            get { return this._rightValue; }
            set {this._rightValue = value; }
        }
        public double _top {
            get { return this._topValue; }
            set { this._topValue = value; }
        }

        public double _bottom {
            get { return this._bottomValue; }
            set { this._bottomValue = value; }
        }

        /// <summary>
        /// Arguments come in left, top, right, bottom order, which differs from the order of the
        /// assignments below. Each value goes through its plain property setter, so negative or
        /// zero offsets are kept exactly as given.
        /// </summary>
        public _Padding(double left, double top, double right, double bottom)
        {
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
        }

        public double _getLeft()
        {
            return _left;
        }
        public double _getTop()
        {
            return _top;
        }
        public double _getRight()
        {
            return _right;
        }
        public double _getBottom()
        {
            return _bottom;
        }
    }
}
