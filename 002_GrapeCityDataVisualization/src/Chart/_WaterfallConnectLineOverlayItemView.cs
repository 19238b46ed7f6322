/*
 * Draws a waterfall chart's connector lines. On each non-label draw it walks every group and
 * series of the owning cartesian plot and takes each pair of consecutive viewport points that are
 * both visible. For each pair of bar points it builds one line from their bar rectangles, then
 * draws all lines in a group clipped to the plot region. Line endpoints depend on axis swapping,
 * axis reversal and whether each bar falls.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
  public class _WaterfallConnectLineOverlayItemView : _CartesianOverlayItemView<IWaterfallConnectLineOverlayView>, IWaterfallConnectLineOverlayItemView
  {
    public new IWaterfallConnectLineOverlayView _WaterfallConnectLineOverlayView()
    {
      return this._owner;
    }

    public _WaterfallConnectLineOverlayItemView(IWaterfallConnectLineOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
    {

    }

    protected override void _layoutContent(IRender render, IRenderContext context)
    {
      
    }

    /// <summary>
    /// Rebuilt at the start of every non-label draw, so lines from an earlier draw are not reused.
    /// </summary>
    private List<ILineGraphicsShape> _connectLineGraphicsShapes = new List<ILineGraphicsShape>();

    /// <summary>
    /// Starts from an empty style, then applies the overlay view's default stroke and then the
    /// option's connector line style, in that order.
    /// </summary>
    private IStyle getConnectLineStyle()
    {
      var connectLineStyle = _StyleUtility._buildStyle();
      _StyleUtility._applyStyle(connectLineStyle, this._WaterfallConnectLineOverlayView()._getDefaultStyle());
      _OptionUtility._applyLineStyleFromStyleOption(connectLineStyle, this._WaterfallConnectLineOverlayView()._waterfallConnectLineOverlayDefinition()._getWaterfallConnectLineOverlayOption().connectorLineStyle);
      return connectLineStyle;
    }

    /// <summary>
    /// Returns null unless both points are bar points. The xor picks the opposite edge when exactly
    /// one of axis reversal or a falling bar holds. For example, with unswapped axes, a vertical
    /// axis that is not reversed and a falling previous bar, xor(false, true) is true, so y1 is
    /// that bar's rectangle top.
    /// </summary>
    protected virtual ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
    {
      var cartesianGroupView = this._getCartesianGroupView();

      var reversedHorizontal = cartesianGroupView._horizontalAxisView()._scaleModel._getReversed();
      var reversedVertical = cartesianGroupView._verticalAxisView()._scaleModel._getReversed();

      if (pointView is IBarXyCartesianPointView && nextPointView is IBarXyCartesianPointView)
      {
        double x1;
        double y1;
        double x2;
        double y2;
        var prevBarPoint = pointView as IBarXyCartesianPointView;
        var nextBarPoint = nextPointView as IBarXyCartesianPointView;
        // With swapped axes, the falling-bar test chooses between the x edges, and vertical
        // reversal alone picks top or bottom.
        if (this._isSwapedAxes())
        {
          x1 = this._xor(reversedHorizontal, this._isNegative(prevBarPoint)) ? prevBarPoint._getBarRectangle().right : prevBarPoint._getBarRectangle().left;
          y1 = reversedVertical ? prevBarPoint._getBarRectangle().top : prevBarPoint._getBarRectangle().bottom;
          x2 = this._xor(reversedHorizontal, this._isNegative(nextBarPoint)) ? nextBarPoint._getBarRectangle().left : nextBarPoint._getBarRectangle().right;
          y2 = reversedVertical ? nextBarPoint._getBarRectangle().bottom : nextBarPoint._getBarRectangle().top;
          return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
        }
        else
        {
          // Without swapping, horizontal reversal alone picks left or right, and the falling-bar
          // xor picks top or bottom.
          x1 = reversedHorizontal ? prevBarPoint._getBarRectangle().right : prevBarPoint._getBarRectangle().left;
          y1 = this._xor(reversedVertical, this._isNegative(prevBarPoint)) ? prevBarPoint._getBarRectangle().top : prevBarPoint._getBarRectangle().bottom;
          x2 = reversedHorizontal ? nextBarPoint._getBarRectangle().left : nextBarPoint._getBarRectangle().right;
          y2 = this._xor(reversedVertical, this._isNegative(nextBarPoint)) ? nextBarPoint._getBarRectangle().bottom : nextBarPoint._getBarRectangle().top;
          return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
        }
      }
      return null;
    }

    /// <summary>
    /// A point counts as falling when its display value is below its previous value, with a null
    /// previous taken as 0. A value of 3 with a previous of 5 is true, and a value of -2 with no
    /// previous is true. A null display value, or a null value, gives false.
    /// </summary>
    protected bool _isNegative(ICartesianPointView pointView)
    {
      var numberStackVal = pointView._getDisplayValue();
      if (numberStackVal != null)
      {
        var value = numberStackVal.value;
        var precious = numberStackVal.previous;
        if (!(value == null))
        {
          if (null == precious)
            precious = 0;
          if (value < precious)
            return true;
        }
      }
      return false;
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
      // Connector lines are drawn only in the non-label pass.
      if (context._renderLabel)
      {
        return;
      }
      _connectLineGraphicsShapes = new List<ILineGraphicsShape>();
      var connectLineStyle = this.getConnectLineStyle();
      this._getCartesianGroupView()._getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>(
             (cgv, groupContext) =>
              {
                cgv._traverseCartesianSeriesView<ITraverseContext>(
                  (csv, seriesContext) =>
                  {
                    var points = csv._viewportPointViews();
                    // The loop stops one short of the end so that i + 1 stays in range. A series
                    // with n points yields at most n - 1 lines, and none for zero or one point.
                    for (var i = 0; i < points.Count - 1; i++)
                    {
                      var point = ArrayExtension.get(points, i);
                      var nextPoint = ArrayExtension.get(points, i + 1);
                      if (point._isVisible() && nextPoint._isVisible())
                      {
                        var shape = this._buildGraphicsShape(point, nextPoint, connectLineStyle);
                        if (shape != null)
                          ArrayExtension.push(this._connectLineGraphicsShapes, shape);
                            }
                          }
                  }, null);
              }, null);
      // Skips creating an empty render group when no line was built.
      if (_connectLineGraphicsShapes.Count == 0)
      {
        return;
      }
      render.drawGroup(null, this._getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(), null ,
                                      (groupRender) =>
                                      {
                                        foreach (var shape in this._connectLineGraphicsShapes)
                                        {
                                          shape._draw(groupRender);
                                        }
                                      });
    }
  }
}
