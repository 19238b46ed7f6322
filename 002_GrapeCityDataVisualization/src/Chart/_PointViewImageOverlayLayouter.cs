/*
 * Fills in an image overlay item's missing width or height from the shape of the point view that
 * the item's parent resolves to. It is called from the image item's _beforeAnnotationLayout,
 * between resetting the inner size and copying it to the annotation. Bars lend their rectangle
 * width, or their height when the plot's axes are swapped. Funnels lend their top width to
 * whichever side fits the axis orientation. Symbols lend their rectangle width or height, chosen
 * by axis mode and placement. A side whose width or height property already has a value is left
 * alone.
 */
using System.Collections.Generic.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Annotation;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Layout;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Plotting;
using GrapeCity.DataVisualization.Rendering;
using GrapeCity.DataVisualization.Resources;
using GrapeCity.DataVisualization.Serialization;
using GrapeCity.DataVisualization.Specification;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointViewImageOverlayLayouter
    {
        public static void _layout(_CartesianCoordinatePointImageAnnotationOverlayItemView overlayItem)
        {
            var annotationOption = overlayItem._cartesianAnnotationOverlayView()._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IImageOverlayOption;
            // If the parent is not an IViewModel, nothing changes and both sides keep the values
            // the reset gave them.
            if (overlayItem.parent is IViewModel overlayItemParent)
            {
                var pointView = _PlotViewModelUtility._toPointView(overlayItemParent);
                if (pointView is IBarXyCartesianPointView barPointView)
                {
                    // A bar fills at most one side: with unswapped axes only the width is
                    // borrowed, and with swapped axes only the height.
                    if (!overlayItem.width.HasValue && !barPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes())
                    {
                        var barWidth = barPointView._getBarRectangle().width;
                        // A zero width is treated as no size, so the inner width keeps the value
                        // the reset gave it.
                        if (barWidth != default)
                        {
                            overlayItem._setInnerWidth(barWidth);
                        }
                    }

                    if (!overlayItem.height.HasValue && barPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes())
                    {
                        var barHeight = barPointView._getBarRectangle().height;
                        if (barHeight != default)
                        {
                            overlayItem._setInnerHeight(barHeight);
                        }
                    }
                }
                else if (pointView is _FunnelCartesianPointView funnelPointView)
                {
                    if (!overlayItem.width.HasValue && !funnelPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes())
                    {
                        // The funnel's top width serves as the width in the unswapped case and as
                        // the height in the swapped case. Unlike bars and symbols, a zero value is
                        // still written.
                        overlayItem._setInnerWidth(funnelPointView._getTopWidth());
                    }

                    if (!overlayItem.height.HasValue && funnelPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes())
                    {
                        overlayItem._setInnerHeight(funnelPointView._getTopWidth());
                    }
                }
                else if (pointView is _BaseSymbolCartesianPointView symbolPointView)
                {
                    // True means the symbol gives its width and false means its height. The flag
                    // starts true, so radial and polygonal plots always take the width.
                    var swapedAxes = true;
                    var axisMode = symbolPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
                    if (axisMode != AxisMode.Radial && axisMode != AxisMode.Polygonal)
                    {
                        // Under auto placement, a swapped Cartesian plot switches to the height;
                        // auto with swapped axes leaves the flag false.
                        if (annotationOption.placement == ImageOverlayPlacement.auto)
                        {
                            if (symbolPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes())
                            {
                                swapedAxes = false;
                            }
                        }

                        // Center and icon placements always take the height in plots that are
                        // neither radial nor polygonal, whatever the axis orientation.
                        if (annotationOption.placement == ImageOverlayPlacement.center || annotationOption.placement == ImageOverlayPlacement.icon)
                        {
                            swapedAxes = false;
                        }
                    }

                    // A symbol fills only the one side the flag selects, and a zero-sized side of
                    // its rectangle is skipped.
                    if (!overlayItem.width.HasValue && swapedAxes)
                    {
                        var symbolWidth = symbolPointView._getRect().width;
                        if (symbolWidth != default)
                        {
                            overlayItem._setInnerWidth(symbolWidth);
                        }
                    }

                    if (!overlayItem.height.HasValue && !swapedAxes)
                    {
                        var symbolHeight = symbolPointView._getRect().height;
                        if (symbolHeight != default)
                        {
                            overlayItem._setInnerHeight(symbolHeight);
                        }
                    }
                }
            }
        }
    }
}
