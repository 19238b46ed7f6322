// Copies kept out of the build, moved unchanged from _VerticalLineParallelAxisView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalLineParallelAxisTitleView : _BaseLineParallelAxisTitleView
    {
        public _VerticalLineParallelAxisTitleView(ILineParallelAxisView axisView)
            : base(axisView)
        {
        }

        /// <summary>
        /// Reads the parallel axis option through the axis view's coordinate system; the cast
        /// throws InvalidCastException if that definition is not a parallel one. A missing option
        /// counts as titlePosition 0, which gives Bottom, and any other position gives Top.
        /// </summary>
        protected override VAlign _vAlign()
        {
            var coordinateSystemDefinition = (IParallelCoordinateSystemDefinition)_axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            var titlePosition = (coordinateSystemDefinition._getParallelAxisOption() != null ? (int)coordinateSystemDefinition._getParallelAxisOption().titlePosition : 0);
            if (titlePosition == 0)
            {
                return VAlign.Bottom;
            }
            return VAlign.Top;
        }

        /// <summary>
        /// Clips to the title rectangle only when the measured text is more than 9.2 larger in
        /// width or height. Example: text 60 wide in a 50-wide rectangle exceeds it by 10 and is
        /// clipped; text 58 wide exceeds it by 8 and uses the base clipping.
        /// </summary>
        public override IRegion _getClipping()
        {
            var rect = _rectangle();
            ISize measure = _textView()._getMeasureInfo()._size;
            if (measure.width - rect.width > 9.2 || measure.height - rect.height > 9.2)
            {
                return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            }
            return base._getClipping();
        }
    }
}
