// Copies kept out of the build, moved unchanged from _HorizontalLineParallelAxisView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Title view for horizontal parallel axes. Its horizontal alignment follows the parallel axis
    /// title position.
    /// </summary>
    public class _HorizontalLineParallelAxisTitleView : _BaseLineParallelAxisTitleView
    {
        public _HorizontalLineParallelAxisTitleView(ILineParallelAxisView axisView)
            : base(axisView)
        {
        }

        /// <summary>
        /// A title position of 0 aligns the title right. Any other value aligns it left. 0 is also
        /// used when there is no parallel axis option.
        /// </summary>
        protected override HAlign _hAlign()
        {
            var coordinateSystemDefinition = (IParallelCoordinateSystemDefinition)_owner._getCoordinateSystemView()._getCoordinateSystemDefinition();
            var titlePosition = (coordinateSystemDefinition._getParallelAxisOption() != null ? (int)coordinateSystemDefinition._getParallelAxisOption().titlePosition : 0);
            if (titlePosition == 0)
            {
                return HAlign.Right;
            }
            return HAlign.Left;
        }

        public override IRegion _getClipping()
        {
            var rect = _rectangle();
            ISize measure = _textView()._getMeasureInfo()._size;
            // Clips to the title rectangle only when the measured text is more than 9.2 wider or
            // taller than it. Smaller overflows keep the base clipping.
            if (measure.width - rect.width > 9.2 || measure.height - rect.height > 9.2)
            {
                return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            }
            return base._getClipping();
        }
    }
}
