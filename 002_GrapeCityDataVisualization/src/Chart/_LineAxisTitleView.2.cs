/*
 * Title view for a line axis that sets text padding from the title option, turning it for vertical
 * axes, and places the title inside a given rectangle. Layout hides the title when the rectangle
 * has no area, when the axis has no position, or when no cached measurement exists. Otherwise it
 * centres the title along the axis and, depending on the axis side and the room available, puts it
 * against one edge of the rectangle.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
  public class _LineAxisTitleView : _BaseAxisTitleView {
    public _LineAxisTitleView(IAxisView axisView):base(axisView) {
    }
    protected override void _initTextPadding() {
      var padding = _titlePadding();
      // Without a padding option, the left and right padding are zero and the top and bottom
      // padding take the axis definition's default title padding.
      if(padding == null) {
        _setTextPadding(new _PaddingOption(){left=new _ValueOption(){type=ValueOptionType.px, value=0}, right=new _ValueOption(){type=ValueOptionType.px, value=0}, top=new _ValueOption(){type=ValueOptionType.px, value=_axisView()._getDefinition()._getDefaultTitlePadding()}, bottom=new _ValueOption(){type=ValueOptionType.px, value=_axisView()._getDefinition()._getDefaultTitlePadding()}});
      }
      else {
        var horizontal = _axisView()._getDefinition()._orientation == AxisOrientation.horizontal;
        var left = _axisView().position == AxisPosition.start;
        if(horizontal) {
          _setTextPadding(padding);
        }
        else if(left) {
          // On a start-side vertical axis each side maps to a neighbour: bottom becomes left, top
          // becomes right, left becomes top and right becomes bottom.
          _setTextPadding(new _PaddingOption(){left=padding.bottom, right=padding.top, top=padding.left, bottom=padding.right});
        }
        else {
          // The end side turns the other way: top becomes left, bottom becomes right, right
          // becomes top and left becomes bottom.
          _setTextPadding(new _PaddingOption(){left=padding.top, right=padding.bottom, top=padding.right, bottom=padding.left});
        }
      }
    }
    public override void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
      double left = default, top = default, x = default;
      if(rectangle.height <= 0 || rectangle.width <= 0) {
        _visible=false;
        return;
      }
      if(_axisView().position == AxisPosition.none) {
        _visible=false;
        return;
      }
      if(_cachedMetricsResultWithSuggestedSize == null) {
        _visible=false;
        return;
      }
      var horizontal = _axisView()._getDefinition()._orientation == AxisOrientation.horizontal;
      var left_ = _axisView().position == AxisPosition.start;
      var measureSize = _textView()._getMeasureInfo()._size;
      var size = _cachedMetricsResultWithSuggestedSize._size;
      if(horizontal) {
        // The larger of the measured text height and the cached height is used, so the box is
        // never shorter than the text.
        var r = DrawingFactory.buildSize(size.width, Math.max(measureSize.height, size.height));
        left=rectangle.left + (rectangle.width - r.width) / 2;
        top=rectangle.top;
        // A 40-high rectangle at top 100 with a 20-high title gives top 120 on the start side. The
        // end side stays at the top unless the rectangle is shorter than the title.
        if(left_) {
          if(rectangle.height > r.height) {
            top=rectangle.bottom - r.height;
          }
        }
        else {
          if(rectangle.height < r.height) {
            top=rectangle.bottom - r.height;
          }
        }
        base._layout(render, DrawingFactory.buildRectangle(left, top, r.width, r.height), context);
      }
      else {
        // The cached size is swapped for rotated text: r.height is the horizontal extent used to
        // place x, and the final rectangle is centred on the text location.
        var r = DrawingFactory.buildSize(size.height, Math.max(measureSize.height, size.width));
        top=rectangle.top + rectangle.height / 2;
        x=rectangle.left + r.height / 2;
        // With left 0, width 50 and r.height 20, the start side gives x 10 and the end side gives
        // x 40; each side switches edges only in the opposite case of room.
        if(left_) {
          if(rectangle.width < r.height) {
            x=rectangle.right - r.height / 2;
          }
        }
        else {
          if(rectangle.width > r.height) {
            x=rectangle.right - r.height / 2;
          }
        }
        _setTextLocation(DrawingFactory.buildPoint(x, top));
        base._layout(render, DrawingFactory.buildRectangle(x - r.width / 2, top - r.height / 2, r.width, r.height), context);
      }
    }
  }
}
