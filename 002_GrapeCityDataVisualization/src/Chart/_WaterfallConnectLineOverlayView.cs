/*
 * Overlay view for waterfall connector lines on a bar cartesian plot. After the base class builds
 * its item views, it adds one connector-line item view for each overlay group view. It also
 * supplies the default stroke style that those items start from.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// WaterfallOverlayView manager all waterfall overlay item view.
  /// </summary>
  public class _WaterfallConnectLineOverlayView : _CartesianOverlayView<IBarCartesianPlotView, IWaterfallConnectLineDefinition>, IWaterfallConnectLineOverlayView
  {
    public IWaterfallConnectLineDefinition _waterfallConnectLineOverlayDefinition()
    {
      return this._definition;
    }

    public _WaterfallConnectLineOverlayView(IBarCartesianPlotView plotView, IWaterfallConnectLineDefinition definition) : base(plotView, definition)
    {

    }

    protected virtual void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
    {
      _WaterfallConnectLineOverlayItemView connectLineOverlayItemView = new _WaterfallConnectLineOverlayItemView(this, overlayGroupView);
      ArrayExtension.push(this._itemViews(), connectLineOverlayItemView);
    }

    protected override IStyle _createDefaultStyle()
    {
      // Default stroke with a fixed colour and width 1; each item later applies the option's
      // connector line style after it.
      return _StyleUtility._buildStrokeStyle(null, "#C5C3C3", 1);
    }

    public override void _buildOverlayItemViews()
    {
      // Base item views are built first, and connector-line items are then appended to the same
      // item list.
      base._buildOverlayItemViews();
      foreach (var overlayGroupView in this._getGroupViews())
      {
        this._createOverlayItemView(overlayGroupView);
      }
    }

    public override void useData()
    {

    }
  }
}
