/*
 * Lays out an XY cartesian coordinate system view by searching for a plot rectangle inside the
 * given area so that the axes, their labels and the plot shapes fit around it. The main layout
 * method runs three loops in turn. The first shrinks the plot rectangle by however far the
 * measured content sticks out of the available area. The second shifts it sideways. The third
 * grows it back into unused room in ever smaller steps. Every try calls _layoutAxisViews, which
 * sets each axis scale range and tick number, initialises plot scales, lays out the vertical and
 * then the horizontal axes, can lay out the plots, and returns the content bounds. Shared state
 * travels on the render context: _checkOverlap is set during the search, _innerPlotAreaRect is set
 * around it, and _otherSideRect and _lineCartesianCoordinateSystemContent are set only while a
 * single axis lays out.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DefaultXyCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy< IXyCartesianCoordinateSystemView >
    {
        /// <summary>
        /// Narrows a generic coordinate system view to the XY cartesian type. Only a view that is
        /// both cartesian and XY cartesian, and whose definition type matches the string given
        /// below, is returned; every other view yields null.
        /// </summary>
        protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView( ICoordinateSystemView view )
        {
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    // The definition type is compared against the string returned by dt.j for
                    // these arguments.
                    if (view._getDefinition()._getType() == dt.j("杣攆掜枃敎揳旹昃昂昌昊昈昐昘昈昐昂昊昆昌昪旺昦昦昞旰昨", 61567))
                    {
                        return view as IXyCartesianCoordinateSystemView;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the plot rectangle and lays out axes and plots around it. The shrink loop reduces
        /// the plot until the content bounds fit the available size. The shift loop moves the plot
        /// so the content stays inside the area. The expand loop grows the plot back, keeping each
        /// step only if the content still lies inside. After that _adjustPlotRect caps side
        /// overflow, and a final axis layout is done, against the scroll rectangle when the view
        /// scrolls. The result pairs the plot rectangle with the rectangle used for label lines.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView( IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle )
        {
            var canScroll = coordinateSystemView._canScroll();
            // For a scrollable view the search runs in logical space: the width and height are
            // divided by the view sizes. For example, an 800-wide area with a horizontal view size
            // of 0.5 gives a 1600-wide logical rectangle at the same left and top.
            var rect = canScroll ? this._scaleRectangle( rectangle, coordinateSystemView._getHorizontalViewSize(), coordinateSystemView._getVerticalViewSize() ) : rectangle;
            IRectangle scaleRect = rect.clone();
            // Plot shapes are measured during the search only when the view does not scroll. A
            // search that includes them can later fall back to labels alone.
            bool layoutPlots = !canScroll;

            // The first pass also clears the auto angle and auto overflow of the horizontal axes.
            // It returns two rectangles: the content range, which includes plot shapes when
            // layoutPlots is set, and the label range of axes plus plot.
            var layoutResult = this._resetAndLayoutAxisViews( render, rectangle, context, coordinateSystemView, scaleRect, layoutPlots );
            IRectangle axisRangeRect = ArrayExtension.get( layoutResult, ds.a( 0 ) );
            IRectangle labelsRect = ArrayExtension.get( layoutResult, ds.a( 1 ) );

            // The overlap-check flag is set from ds.a(1) for the fitting passes below. It is set
            // again from ds.a(0) just before the method returns.
            context._checkOverlap = ds.a( 1 ) != 0;
            var plotSize = rect.size;
            IRectangle finalPlotLogicRect = null;

            // The shrink loop ends when the content fits plotSize. It also ends with
            // finalPlotLogicRect still null when a shrink changes nothing and plots are already
            // excluded, or when the plot rectangle collapses.
            while ( finalPlotLogicRect == null )
            {
                // The shrink works on a copy, so scaleRect stays untouched for the no-change test
                // that follows.
                var testPlotLogicRect = this._shrinkToAxisRange( scaleRect.clone(), axisRangeRect, rect );
                testPlotLogicRect = this._applyInnerMinSize( testPlotLogicRect, rectangle, coordinateSystemView );
                // If nothing changed after pixel rounding, more shrinking cannot help. When plots
                // are still included, the loop restarts from the full rect and uses the label
                // range only, so plot shapes stop driving the size. When plots are already
                // excluded, the loop gives up.
                if ( _rectanglePixelRoundEqualityComparer._equalsWith( testPlotLogicRect, scaleRect ) )
                {
                    if ( !layoutPlots )
                    {
                        break;
                    }
                    layoutPlots = ds.a( 0 ) != 0;
                    scaleRect = rect.clone();
                    axisRangeRect = labelsRect;
                    continue;
                }

                // A plot squeezed to zero width or height while plot shapes are counted triggers
                // the same fallback: restart from the full rect using the label range only. Once
                // plots are excluded, a collapsed rectangle falls through and the loop ends.
                if ( testPlotLogicRect.width <= ds.d( 0 ) || testPlotLogicRect.height <= ds.d( 0 ) )
                {
                    if ( layoutPlots )
                    {
                        layoutPlots = ds.a( 0 ) != 0;
                        scaleRect = rect.clone();
                        axisRangeRect = labelsRect;
                        continue;
                    }
                }

                scaleRect = testPlotLogicRect;
                // Axes are laid out again against the reduced plot rectangle. Only the first
                // returned rectangle, the content range, drives the next shrink step.
                axisRangeRect = ArrayExtension.get( this._layoutAxisViews( render, rectangle, context, coordinateSystemView, scaleRect, layoutPlots, ds.a( 1 ) != 0, null ), ds.a( 0 ) );

                // A collapsed plot rectangle cannot be laid out, so the loop exits and the shift
                // and expand phases are skipped.
                if ( scaleRect.width <= ds.d( 0 ) || scaleRect.height <= ds.d( 0 ) ) { break; }

                // The content counts as fitting when its size does not exceed the available rect
                // size beyond the comparer tolerance in _isSizeFitting.
                if ( this._isSizeFitting( axisRangeRect.size, plotSize ) )
                {
                    finalPlotLogicRect = scaleRect;
                }
            }

            IRectangle labelLinesPlotLogicRect = null;

            // The second phase starts only when the shrink loop found a fitting rectangle.
            // Otherwise labelLinesPlotLogicRect stays null and the expand phase is skipped too.
            if ( finalPlotLogicRect != null )
            {
                // A content range that already matches rect after pixel rounding needs no
                // shifting.
                if ( _rectanglePixelRoundEqualityComparer._equalsWith( axisRangeRect, rect ) )
                {
                    labelLinesPlotLogicRect = finalPlotLogicRect;
                }
                else
                {
                    scaleRect = finalPlotLogicRect;

                    // The shift loop moves the plot toward the side with room. It stops when a
                    // shift makes no change, or when the laid-out content lies inside rect.
                    while ( labelLinesPlotLogicRect == null )
                    {
                        var shiftedPlotLogicRect = this._shiftToAxisRange( scaleRect.clone(), axisRangeRect, rect );

                        if ( _rectanglePixelRoundEqualityComparer._equalsWith( shiftedPlotLogicRect, scaleRect ))
                        {
                            labelLinesPlotLogicRect = scaleRect;
                            break;
                        }

                        scaleRect = shiftedPlotLogicRect;
                        // The axes are laid out again after each shift. Here ds.a(0) != 0 is
                        // passed as scaleDirty where the shrink pass passed ds.a(1) != 0.
                        // _setAxisRanges uses that flag to choose between _setRange with a tick
                        // update and _internalSetRange alone.
                        axisRangeRect = ArrayExtension.get( this._layoutAxisViews( render, rectangle, context, coordinateSystemView, scaleRect, layoutPlots, ds.a( 0 ) != 0, null ), ds.a( 0 ) );

                        if ( this._isInside( axisRangeRect, rect ) )
                        {
                            labelLinesPlotLogicRect = scaleRect;
                            break;
                        }
                    }
                }
            }

            // The inner plot area becomes the full search rect. This replaces the inflated plot
            // rectangle set at the start of the search.
            context._innerPlotAreaRect = rect;

            // The expand phase grows the plot into unused room. Each step is kept only if the new
            // content range contains the previous one and stays inside rect.
            if ( labelLinesPlotLogicRect != null )
            {
                scaleRect = labelLinesPlotLogicRect;

                // labelLinesRange is a stack of accepted rectangles. A rejected step is popped,
                // and the last remaining entry is the rectangle to fall back to.
                var labelLinesRange = new List<IRectangle>();
                ArrayExtension.push( labelLinesRange, new[] { scaleRect } );

                // adjustMaxRange is the share of the free room taken per step. It starts at
                // ds.d(1) and is divided by ds.d(24) after every rejected step. The loop stops
                // once it drops to ds.d(61) or below, once the stack reaches ds.a(6) entries, or
                // once the content matches rect.
                var adjustMaxRange = ds.d( 1 );

                var lastAxisRangeRect = axisRangeRect;
                while ( !_rectanglePixelRoundEqualityComparer._equalsWith( axisRangeRect, rect ) && labelLinesRange.Count < ds.a( 6 ) && adjustMaxRange > ds.d( 61 ) )
                {
                    var expandedPlotLogicRect = this._expandToAxisRange( scaleRect.clone(), axisRangeRect, rect, adjustMaxRange );

                    // An expansion that moves every edge by less than the closeness delta is
                    // treated as converged.
                    if ( this._isRectangleClose( expandedPlotLogicRect, scaleRect ) ) { break; }

                    scaleRect = expandedPlotLogicRect;
                    ArrayExtension.push( labelLinesRange, new[] { scaleRect.clone() } );

                    axisRangeRect = ArrayExtension.get( this._layoutAxisViews( render, rectangle, context, coordinateSystemView, scaleRect, layoutPlots, ds.a( 0 ) != 0, null ), ds.a( 0 ) );
                    // A step is accepted only if the new content still covers the previous content
                    // and stays within rect. After an accepted step the next step keeps the same
                    // adjustMaxRange.
                    if ( this._containsRectangle( axisRangeRect, lastAxisRangeRect ) && this._isInside( axisRangeRect, rect ) )
                    {
                        lastAxisRangeRect = axisRangeRect;
                        continue;
                    }

                    // The rejected rectangle is removed, and both the plot rectangle and the
                    // content range roll back to the last accepted state before a smaller step is
                    // tried.
                    ArrayExtension.pop( labelLinesRange );

                    scaleRect = ArrayExtension.get( labelLinesRange, labelLinesRange.Count - ds.a( 1 ) );
                    axisRangeRect = lastAxisRangeRect;

                    adjustMaxRange /= ds.d( 24 );
                }
            }

            // _adjustPlotRect limits how much of the area the axis content on each side may take,
            // then applies the inner minimum size again.
            scaleRect = this._adjustPlotRect(scaleRect, axisRangeRect, rectangle, coordinateSystemView);

            IRectangle labelLinesScaleRect = null;
            // When the context carries a plots margin rectangle, it is applied to the final
            // rectangle by _applyPlotsMarginRectangle in either branch below.
            var overflowLabelRect = context._plotsMarginRectangle;
            if ( coordinateSystemView._canScroll() )
            {
                // The visible scroll rectangle is the original area inset by how far each edge of
                // the final plot moved from the search rect. For example, with rect.left 10 and
                // scaleRect.left 40, left grows by 30. With widths 1600 and 1500, width shrinks by
                // 100. Math.abs ignores the direction of each move.
                var scrollRect = rectangle.clone();
                scrollRect.left += Math.abs( rect.left - scaleRect.left );
                scrollRect.top += Math.abs( rect.top - scaleRect.top );
                scrollRect.width -= Math.abs( rect.width - scaleRect.width );
                scrollRect.height -= Math.abs( rect.height - scaleRect.height );

                if (overflowLabelRect != null)
                {
                    _applyPlotsMarginRectangle(scrollRect, overflowLabelRect);
                }

                // The scroll rectangle is scaled back into logical space for the final axis
                // layout, and scrollRect itself is passed as realPlotRect.
                var scrollPlotLogicRect = this._scaleRectangle( scrollRect, coordinateSystemView._getHorizontalViewSize(), coordinateSystemView._getVerticalViewSize() );
                // This final layout passes ds.a(1) != 0 as layoutPlots and ds.a(0) != 0 as
                // scaleDirty, whichever way the search ended.
                this._layoutAxisViews( render, rectangle, context, coordinateSystemView, scrollPlotLogicRect, ds.a( 1 ) != 0, ds.a( 0 ) != 0, scrollRect );
                labelLinesScaleRect = scrollRect;
            }
            else
            {
                if (overflowLabelRect != null)
                {
                    _applyPlotsMarginRectangle( scaleRect, overflowLabelRect);
                }
                this._layoutAxisViews( render, rectangle, context, coordinateSystemView, scaleRect, ds.a( 1 ) != 0, ds.a( 0 ) != 0, null );
                labelLinesScaleRect = scaleRect;
            }

            context._checkOverlap = ds.a( 0 ) != 0;

            // When scrolling, the label-lines rectangle is the visible scroll rectangle. Otherwise
            // it is the same rectangle as the plot.
            return new _CoordinateSystemLayoutResult( scaleRect, labelLinesScaleRect );
        }

        /// <summary>
        /// Sets the vertical scale range to bottom then top, so the start of the range maps to the
        /// lower edge of the plot rectangle. When scaleDirty is set, _setRange is used; otherwise
        /// _internalSetRange is used.
        /// </summary>
        protected void _setVerticalAxisRange( ILineAxisView verticalAxisView, IRectangle plotLogicRect, bool scaleDirty )
        {
            if (scaleDirty)
            {
                verticalAxisView._scaleModel._setRange( new List<double> { plotLogicRect.bottom, plotLogicRect.top } );
            }   
            else
            { 
                verticalAxisView._scaleModel._internalSetRange( new List<double> { plotLogicRect.bottom, plotLogicRect.top } );
            }
        }

		/// <summary>
		/// Sets the horizontal scale range from left to right, using _setRange or _internalSetRange
		/// by the scaleDirty flag, as the vertical variant does.
		/// </summary>
		protected virtual void _setHorizontalAxisRange( ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
		{
            if (scaleDirty)
            {
                horizontalAxisView._scaleModel._setRange( new List<double> { plotLogicRect.left, plotLogicRect.right } );
            }   
            else
            { 
                horizontalAxisView._scaleModel._internalSetRange( new List<double> { plotLogicRect.left, plotLogicRect.right } );
            }
        }

        /// <summary>
        /// Places one horizontal axis against the running content bounds and widens those bounds by
        /// the height it takes. It mutates the axisRangeRect it receives and returns that same
        /// instance, so axes on the same side stack outward. Measuring and layout repeat up to
        /// _getLayoutCount times while the labels overlap, changing the auto angle before each
        /// retry.
        /// </summary>
        protected virtual IRectangle _layoutHorizontalAxisView( ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle axisRangeRect, IRectangle plotLogicRect, IRectangle realPlotRect, ILineAxisView verticalBaseAxisView )
        {
            var top = axisRangeRect.top;
            var bottom = axisRangeRect.bottom;
            double layoutCount = axisView._getLayoutCount();
            double height = ds.d( 0 );
            double otherSideHeight = ds.d( 0 );
            var axisSize = DrawingFactory.buildSize( plotLogicRect.width, rectangle.height);
            // Each pass measures again, because the auto angle changed by a failed pass alters the
            // label size.
            for ( var i = ds.a( 0 ); i < layoutCount; i += ds.a( 1 ) )
            {
                var measured = this._measureHorizontalAxis( axisView, axisSize, render );
                height = ArrayExtension.get( measured, ds.a( 0 ) );
                otherSideHeight = ArrayExtension.get( measured, ds.a( 1 ) );

                var actualOrigin = axisView._getAcutalOrigin();
                var baseViewPosition = axisView.getViewPosition();
                var labelViewPosition = axisView.getLabelPosition();

                var hasOtherSide = axisView._hasOtherSide();

                // axisY starts at the current top edge. Each branch below places the axis line
                // relative to the bounds or to an origin value.
                var axisY = top;

                // With no origin, a bottom axis sits at the running bottom edge and a top axis
                // sits its own height above the running top edge. Any other view position uses
                // ds.d(1) as the height.
                if ( !actualOrigin.HasValue )
                {
                    if ( baseViewPosition == Position.Bottom )
                    {
                        axisY = bottom;
                    }
                    else if ( baseViewPosition == Position.Top )
                    {
                        axisY = top - height;
                    }
                    else
                    {
                        height = ds.d( 1 );
                    }
                }
                else if ( verticalBaseAxisView != null )
                {
                    // With an origin, the axis sits at the pixel of that origin on the first
                    // vertical axis. When the value is missing or NaN it falls back to the bottom
                    // edge, or to the top edge minus the height.
                    var axisValue = verticalBaseAxisView._scaleModel._value( actualOrigin );
                    if ( baseViewPosition == Position.Bottom )
                    {
                        axisY = axisValue.HasValue && !Functions.isNaN( axisValue ) ? axisValue.Value : bottom;
                    }
                    else if ( baseViewPosition == Position.Top )
                    {
                        axisY = axisValue.HasValue && !Functions.isNaN( axisValue ) ? axisValue.Value - height : top - height;
                    }
                    else
                    {
                        height = ds.d( 1 );
                    }
                }

                // The auto overflow is recomputed before every layout attempt, so each retry can
                // choose a different overflow handling.
                axisView._autoOverflow = axisView._autoChangeOverflow();

                var rect = DrawingFactory.buildRectangle( plotLogicRect.left, axisY, plotLogicRect.width, height );
                // The content rectangle spans the plot width and the real plot height. It is set
                // on the context only while this axis lays out and is cleared afterwards.
                context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle( plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, realPlotRect.height );
                // When the axis has an other side, its labels get their own rectangle above or
                // below the bounds, chosen by the label position. It reaches the axis layout
                // through context._otherSideRect, which is cleared right after.
                if ( hasOtherSide )
                {
                    var otherSideY = top;
                    if ( labelViewPosition == Position.Top )
                    {
                        otherSideY = top - otherSideHeight;
                    }
                    else if ( labelViewPosition == Position.Bottom )
                    {
                        otherSideY = bottom;
                    }
                    context._otherSideRect = DrawingFactory.buildRectangle( plotLogicRect.left, otherSideY, plotLogicRect.width, otherSideHeight );

                    axisView._layout( render, rect, context );

                    context._otherSideRect = null;
                }
                else
                {   
                    axisView._layout( render, rect, context );
                }

                context._lineCartesianCoordinateSystemContent = null;

                // Until the last allowed pass, overlapping labels trigger a new auto angle and
                // another pass. The last pass is accepted even when the labels overlap.
                if ( i != layoutCount - ds.d( 1 ) && axisView._isLabelViewsOverlapped() )
                {
                    axisView._autoAngle = axisView._autoChangeAngle();
                    continue;
                }

                // With no origin, the full axis height is added on its side.
                if ( !actualOrigin.HasValue )
                {
                    if ( baseViewPosition == Position.Bottom )
                    {
                        bottom += height;
                    }
                    else if ( baseViewPosition == Position.Top )
                    {
                        top -= height;
                    }
                }
                else if ( verticalBaseAxisView != null )
                {
                    var originValue = verticalBaseAxisView._scaleModel._value( actualOrigin );
                    // A missing or NaN origin value counts as ds.d(0). Only the part of the axis
                    // outside the plot widens the bounds. For example, an origin pixel of 300, a
                    // height of 20 and a plot bottom of 310 add max(0, 300 + 20 - 310) = 10 to
                    // bottom.
                    var actualOriginValue = originValue.HasValue && !Functions.isNaN( originValue ) ? originValue.Value : ds.d( 0 );
                    if ( baseViewPosition == Position.Bottom )
                    {
                        bottom += Math.max( ds.d( 0 ), actualOriginValue + height - plotLogicRect.bottom );
                    }
                    else if ( baseViewPosition == Position.Top )
                    {
                        top -= Math.max( ds.d( 0 ), plotLogicRect.top - ( actualOriginValue - height ) );
                    }
                }

                // Other-side labels add their measured height on the label side.
                if ( hasOtherSide )
                {
                    if (labelViewPosition == Position.Bottom)
                    {
                        bottom += otherSideHeight;
                    }
                    else if (labelViewPosition == Position.Top)
                    {
                        top -= otherSideHeight;
                    }
                }
                // Reached only by an accepted pass, so later passes do not run.
                break;
            }

            // Only the vertical extent of the shared bounds is written back. The left and width
            // set by the vertical axes stay as they are.
            axisRangeRect.top = top;
            axisRangeRect.height = bottom - top;

            return axisRangeRect;
        }

        /// <summary>
        /// The vertical counterpart of the horizontal axis layout. It measures and lays out once,
        /// with no overlap retry. It widens axisRangeRect to the left or right by the axis width
        /// and returns that same mutated instance.
        /// </summary>
        protected virtual IRectangle _layoutVerticalAxisView( ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle axisRangeRect, IRectangle plotLogicRect, IRectangle realPlotRect, ILineAxisView horizontalBaseAxisView )
        {
            var left = axisRangeRect.left;
            var right = axisRangeRect.right;
            double width = ds.d( 0 );
            double otherSideWidth = ds.d( 0 );
            var axisSize = DrawingFactory.buildSize( rectangle.width, plotLogicRect.height );
            var measured = this._measureVerticalAxis( axisView, axisSize, render );
            width = ArrayExtension.get( measured, ds.a( 0 ) );
            otherSideWidth = ArrayExtension.get( measured, ds.a( 1 ) );

            var actualOrigin = axisView._getAcutalOrigin();
            var baseViewPosition = axisView.getViewPosition();
            var labelViewPosition = axisView.getLabelPosition();
            var hasOtherSide = axisView._hasOtherSide();

            // With no origin, a left axis goes just outside the running left edge and a right axis
            // at the running right edge. Other view positions use ds.d(1) as the width.
            var axisX = left;
            if ( !actualOrigin.HasValue )
            {
                if ( baseViewPosition == Position.Left )
                {
                    axisX = left - width;
                }
                else if ( baseViewPosition == Position.Right )
                {
                    axisX = right;
                }
                else
                {
                    width = ds.d( 1 );
                }
            }
            else if ( horizontalBaseAxisView != null )
            {
                // With an origin, the axis is placed against the origin pixel on the first
                // horizontal axis. A missing or NaN value falls back to the running left or right
                // edge.
                var axisValue = horizontalBaseAxisView._scaleModel._value( actualOrigin );
                if ( baseViewPosition == Position.Left )
                {
                    axisX = axisValue.HasValue && !Functions.isNaN( axisValue ) ? axisValue.Value - width : left;
                }
                else if ( baseViewPosition == Position.Right )
                {
                    axisX = axisValue.HasValue && !Functions.isNaN( axisValue ) ? axisValue.Value : right;
                }
                else
                {
                    width = ds.d( 1 );
                }
            }

            var rect = DrawingFactory.buildRectangle( axisX, plotLogicRect.top, plotLogicRect.height, width );
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle( plotLogicRect.left, plotLogicRect.top, realPlotRect.width, plotLogicRect.height );
            if ( hasOtherSide )
            {
                var otherSideX = left;
                if ( labelViewPosition == Position.Left )
                {
                    otherSideX = left - otherSideWidth;
                }
                else if ( labelViewPosition == Position.Right )
                {
                    otherSideX = right;
                }

                context._otherSideRect = DrawingFactory.buildRectangle( otherSideX, plotLogicRect.top, plotLogicRect.height, otherSideWidth );
                axisView._layout( render, rect, context );

                context._otherSideRect = null;
            }
            else
            {
                axisView._layout( render, rect, context );
            }
            // The content rectangle is cleared once the axis has laid out, so it does not leak
            // into the next axis.
            context._lineCartesianCoordinateSystemContent = null;

            // Bounds grow by the axis width, or with an origin only by the part outside the plot.
            // For example, a left axis with origin pixel 100, width 40 and plot left 80 moves left
            // by max(0, 80 - (100 - 40)) = 20.
            if ( !actualOrigin.HasValue )
            {
                if ( baseViewPosition == Position.Left )
                {
                    left -= width;
                }
                else if ( baseViewPosition == Position.Right )
                {
                    right += width;
                }
            }
            else if ( horizontalBaseAxisView != null )
            {
                var originValue = horizontalBaseAxisView._scaleModel._value( actualOrigin );
                if ( baseViewPosition == Position.Left )
                {
                    var actualOriginValue = originValue.HasValue && !Functions.isNaN( originValue ) ? originValue.Value : ds.d( 0 );
                    left -= Math.max( ds.d( 0 ), plotLogicRect.left - ( actualOriginValue - width ) );
                }
                else if ( baseViewPosition == Position.Right )
                {
                    var actualOriginValue = originValue.HasValue && !Functions.isNaN( originValue ) ? originValue.Value : ds.d( 0 );
                    right += Math.max( ds.d( 0 ), actualOriginValue + width - plotLogicRect.right );
                }
            }

            // Other-side labels widen the bounds by their measured width on the label side.
            if ( hasOtherSide )
            {
                if ( labelViewPosition == Position.Right )
                {
                    right += otherSideWidth;
                }
                else if ( labelViewPosition == Position.Left )
                {
                    left -= otherSideWidth;
                }
            }

            axisRangeRect.left = left;
            axisRangeRect.width = right - left;

            return axisRangeRect;
        }

        /// <summary>
        /// Returns the axis height and the other-side label height, in that order. The measuring
        /// box is limited to the smaller of a share of the available height and the suggested
        /// height. The share uses the multiplier ds.d(44), or ds.d(1) when a forced height or
        /// forced maximum height exists. The measured height is capped at the suggested height,
        /// then replaced by any forced height, then capped by any forced maximum.
        /// </summary>
        private List<double> _measureHorizontalAxis( ILineAxisView axisView, ISize size, IRender render )
        {
            double height = ds.d( 0 );
            double otherSideHeight = ds.d( 0 );
            var width = size.width;
            double bottomHeight = ds.d( 0 );
            double topHeight = ds.d( 0 );
            var useRatio = ds.a( 1 ) != 0;
            if ( axisView._getForceHeight( size.height ).HasValue || axisView._getForceMaxHeight( size.height ).HasValue )
            {
                useRatio = ds.a( 0 ) != 0;
            }
            var suggestHeight = axisView._getSuggestHeight( size.height );
            var viewPosition = axisView.getViewPosition();
            // heightRatio is the height limit from the available space. For example, a 400 height
            // gives 400 × ds.d(44) when no force option applies.
            var heightRatio = size.height * ( useRatio ? ds.d( 44 ) : ds.d( 1 ) );

            if ( viewPosition == Position.Bottom )
            {
                bottomHeight = Math.min( heightRatio, suggestHeight );
            }
            else if ( viewPosition == Position.Top )
            {
                topHeight = Math.min( heightRatio, suggestHeight );
            }
            else
            {
                suggestHeight = Math.min( heightRatio, suggestHeight );
            }

            ISize axisSize;
            // Near measures against bottomHeight and Far against topHeight. Those are filled only
            // when the view position is Bottom or Top respectively; otherwise they keep their
            // ds.d(0) start. Any other axis position uses the capped suggested height.
            if ( axisView.position == AxisPosition.Near )
            {
                axisSize = DrawingFactory.buildSize( width, bottomHeight );
            }
            else if ( axisView.position == AxisPosition.Far )
            {
                axisSize = DrawingFactory.buildSize( width, topHeight );
            }
            else
            {
                axisSize = DrawingFactory.buildSize( width, Math.min( heightRatio, suggestHeight ) );
            }
            var metricsResult = axisView._measure( render, axisSize );
            // With an other side, the axis height covers the lines only, and the labels are
            // reported separately through _lablesSize.
            if ( axisView._hasOtherSide() )
            {
                height = metricsResult._linesSize.height > suggestHeight ? suggestHeight : metricsResult._linesSize.height;
                otherSideHeight = metricsResult._lablesSize.height;
            }
            else
            {
                height = metricsResult._size.height > suggestHeight ? suggestHeight : metricsResult._size.height;
            }

            // A forced height replaces the measured height even when it is larger than the
            // suggested height.
            var forceHeight = axisView._getForceHeight( size.height );
            if ( forceHeight.HasValue )
            {
                height = forceHeight.Value;
            }

            var forceMaxHeight = axisView._getForceMaxHeight( size.height );
            if ( forceMaxHeight.HasValue && height > forceMaxHeight.Value )
            {
                height = forceMaxHeight.Value;
            }

            return new List<double> { height, otherSideHeight };
        }

        /// <summary>
        /// Returns the axis width and the other-side label width. The axis is measured in a box as
        /// wide as the suggested width. The height values of the measured sizes are taken as
        /// widths, capped at the suggested width, then overridden by any forced width and capped by
        /// any forced maximum width.
        /// </summary>
        private List<double> _measureVerticalAxis( ILineAxisView axisView, ISize size, IRender render )
        {
            double width = ds.d( 0 );
            double otherSideWidth = ds.d( 0 );

            var suggestWidth = axisView._getSuggestWidth( size.width );

            var lineSize = axisView._measure( render, DrawingFactory.buildSize( suggestWidth, size.height ) );
            if ( axisView._hasOtherSide() )
            {
                width = lineSize._linesSize.height > suggestWidth ? suggestWidth : lineSize._linesSize.height;
                otherSideWidth = lineSize._lablesSize.height;
            }
            else
            {
                width = lineSize._size.height > suggestWidth ? suggestWidth : lineSize._size.height;
            }

            var forceWidth = axisView._getForceWidth( size.width );
            if ( forceWidth.HasValue )
            {
                width = forceWidth.Value;
            }

            var forceMaxWidth = axisView._getForceMaxWidth( size.width );
            if ( forceMaxWidth.HasValue && width > forceMaxWidth.Value )
            {
                width = forceMaxWidth.Value;
            }

            return new List<double> { width, otherSideWidth };
        }

        /// <summary>
        /// Recomputes the tick number of a vertical axis only when the major unit is NaN, or when
        /// it would produce more than ds.d(15) ticks. For example, 0 to 100 with a unit of 5 counts
        /// ceil(20) plus ds.d(1). The tick number is then the height divided by the label height
        /// plus ds.d(49), raised to ds.d(1) if smaller. A height of zero or less sets ds.a(1).
        /// </summary>
        private void _updateVerticalAxisTickNumber( ILineAxisView axisView, ISize size, IRender render )
        {
            var height = size.height;

            var labelSize = axisView._measureMaxLabelSize( render, DrawingFactory.buildSize( axisView._getSuggestWidth( size.width ), height ));
            var axisScale = axisView._scaleModel._scale;
            var majorUnit = axisScale._getMajorUnit();
            var adjustTicks = Functions.isNaN( majorUnit );

            if ( !adjustTicks && Math.ceil( ( axisScale.niceMax() - axisScale.niceMin() ) / majorUnit ) + ds.d( 1 ) > ds.d( 15 ) )
            {
                adjustTicks = ds.a( 1 ) != 0;
            }

            if ( !adjustTicks ) return;

            if ( height > ds.d( 0 ) )
            {
                var maxTickNumber = height / ( labelSize.height + ds.d( 49 ) );
                axisView._scaleModel._setTickNumber( maxTickNumber < ds.d( 1 ) ? ds.d( 1 ) : maxTickNumber );
                return;
            }

            axisView._scaleModel._setTickNumber( ds.a( 1 ) );
        }

        /// <summary>
        /// The horizontal counterpart. It builds the same measuring box as _measureHorizontalAxis,
        /// and divides the available width by the maximum label width plus ds.d(49) to get the tick
        /// number.
        /// </summary>
        private void _updateHorizontalAxisTickNumber( ILineAxisView axisView, ISize size, IRender render )
        {
            var width = size.width;
            double bottomHeight = ds.d( 0 );
            double topHeight = ds.d( 0 );
            var useRatio = ds.a( 1 ) != 0;
            if ( axisView._getForceHeight( size.height ).HasValue || axisView._getForceMaxHeight( size.height ).HasValue )
            {
                useRatio = ds.a( 0 ) != 0;
            }
            var suggestHeight = axisView._getSuggestHeight( size.height );
            var viewPosition = axisView.getViewPosition();
            var heightRatio = size.height * ( useRatio ? ds.d( 44 ) : ds.d( 1 ) );
            if ( viewPosition == Position.Bottom )
            {
                bottomHeight = Math.min( heightRatio, suggestHeight );
            }
            else if ( viewPosition == Position.Top )
            {
                topHeight = Math.min( heightRatio, suggestHeight );
            }
            else
            {
                suggestHeight = Math.min( heightRatio, suggestHeight );
            }

            ISize axisSize;
            if ( axisView.position == AxisPosition.Near )
            {
                axisSize = DrawingFactory.buildSize( width, bottomHeight );
            }
            else if ( axisView.position == AxisPosition.Far )
            {
                axisSize = DrawingFactory.buildSize( width, topHeight );
            }
            else
            {
                axisSize = DrawingFactory.buildSize( width, Math.min( heightRatio, suggestHeight ) );
            }

            var labelSize = axisView._measureMaxLabelSize( render, axisSize );
            var axisScale = axisView._scaleModel._scale;
            var majorUnit = axisScale._getMajorUnit();
            var adjustTicks = Functions.isNaN( majorUnit );

            if ( !adjustTicks && Math.ceil( ( axisScale.niceMax() - axisScale.niceMin() ) / majorUnit ) + ds.d( 1 ) > ds.d( 15 ) )
            {
                adjustTicks = ds.a( 1 ) != 0;
            }

            if ( !adjustTicks ) return;

            if ( width > ds.d( 0 ) )
            {
                var maxTickNumber = width / ( labelSize.width + ds.d( 49 ) );
                axisView._scaleModel._setTickNumber( maxTickNumber < ds.d( 1 ) ? ds.d( 1 ) : maxTickNumber );
                return;
            }

            axisView._scaleModel._setTickNumber( ds.a( 1 ) );
        }

        /// <summary>
        /// Calls _initAxisScale on every cartesian plot view. _layoutAxisViews does this right
        /// after the axis ranges are set, so plots see the new ranges.
        /// </summary>
        private void _initAxisScales( IPlotListView plotListView, IRender render )
        {
            var plotViews = plotListView._getPlotViews();
            for ( var i = ds.a( 0 ); i < plotViews.Length; i += ds.a( 1 ) )
            {
                var plotView = plotViews[ i ];
                if ( plotView is ICartesianPlotView )
                {
                    ( plotView as ICartesianPlotView )._initAxisScale( render );
                }
            }
        }

        /// <summary>
        /// Sets the range of every vertical and horizontal axis from the plot rectangle. When
        /// scaleDirty is set, it also updates tick numbers. Vertical axes are sized by the full
        /// area width and the plot height; horizontal axes by the plot width and the full area
        /// height.
        /// </summary>
        private void _setAxisRanges( IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle rectangle, IRectangle plotLogicRect, IRender render, bool scaleDirty )
        {
            var verticalSize = DrawingFactory.buildSize( rectangle.width, plotLogicRect.height );
            foreach ( ILineAxisView axisView in coordinateSystemView._getVerticalAxisViews() )
            {
                _setVerticalAxisRange( axisView, plotLogicRect, scaleDirty );
                if ( scaleDirty )
                {
                    this._updateVerticalAxisTickNumber( axisView, verticalSize, render );
                }
            }

            var horizontalSize = DrawingFactory.buildSize( plotLogicRect.width, rectangle.height );
            foreach ( ILineAxisView axisView in coordinateSystemView._getHorizontalAxisViews() )
            {
                _setHorizontalAxisRange( axisView, plotLogicRect, scaleDirty );
                if ( scaleDirty )
                {
                    this._updateHorizontalAxisTickNumber( axisView, horizontalSize, render );
                }
            }
        }

        /// <summary>
        /// Lays out the whole plot list in the given rectangle, then gathers the layout shapes of
        /// every cartesian plot view into one list for bounds checks.
        /// </summary>
        private List<_RectangleShape> _layoutPlotViews( IRender render, IRectangle rectangle, IRenderContext context, IPlotListView plotListView )
        {
            var list = new List<_RectangleShape>();
            plotListView._layout( render, rectangle, context );
            var plotViews = plotListView._getPlotViews();
            for ( var i = ds.a( 0 ); i < plotViews.Length; i += ds.a( 1 ) )
            {
                var plotView = plotViews[ i ];
                if ( plotView is ICartesianPlotView )
                {
                    var cartesianPlotView = plotView as ICartesianPlotView;
                    ArrayExtension.push( list, ArrayExtension.toArray( cartesianPlotView._getLayoutShapes() ) );
                }
            }

            return list;
        }

        /// <summary>
        /// Starts a fresh fitting search. The inner plot area is set to the plot rectangle inflated
        /// by ds.d(73) on each axis. The auto angle and auto overflow of the horizontal axes are
        /// cleared, so overlap retries from an earlier layout do not carry over.
        /// </summary>
        private List<IRectangle> _resetAndLayoutAxisViews( IRender render, IRectangle rectangle, IRenderContext context, IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle plotLogicRect, bool layoutPlots )
        {
            context._innerPlotAreaRect = _RectangleUtility._inflateRectangle( plotLogicRect, ds.d( 73 ), ds.d( 73 ) );

            foreach (IAxisView axisView in coordinateSystemView._getHorizontalAxisViews())
            {
                axisView._autoAngle = null;
                axisView._autoOverflow = null;
            }

            return this._layoutAxisViews( render, rectangle, context, coordinateSystemView, plotLogicRect, layoutPlots, ds.a( 1 ) != 0, null );
        }

        /// <summary>
        /// Runs one full layout try. It sets ranges and tick numbers, initialises plot scales, lays
        /// out the vertical axes and then the horizontal axes, and lays out plots when asked. It
        /// returns the content range rectangle first and the label rectangle second. realPlotRect
        /// defaults to the plot rectangle; scrolling passes the visible area instead.
        /// </summary>
        private List<IRectangle> _layoutAxisViews( IRender render, IRectangle rectangle, IRenderContext context, IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle plotLogicRect, bool layoutPlots, bool scaleDirty, IRectangle realPlotRect = null )
        {
            if ( realPlotRect == null )
            {
                realPlotRect = plotLogicRect;
            }

            this._setAxisRanges( coordinateSystemView, rectangle, plotLogicRect, render, scaleDirty );
            this._initAxisScales( coordinateSystemView._getPlotListView(), render );

            var horizontalAxisViews = ArrayExtension.asArray<ILineAxisView>( coordinateSystemView._getHorizontalAxisViews() );
            var verticalAxisViews = ArrayExtension.asArray<ILineAxisView>( coordinateSystemView._getVerticalAxisViews() );
            // Each axis receives the bounds returned by the one before, so several axes on the
            // same side stack outward from the real plot rectangle.
            IRectangle lineRect = realPlotRect.clone();

            foreach ( var axisView in verticalAxisViews )
            {
                // The first horizontal axis serves as the base for placing vertical axes at an
                // origin, and the first vertical axis does the same for horizontal axes.
                lineRect = this._layoutVerticalAxisView( axisView, render, rectangle, context, lineRect, plotLogicRect, realPlotRect, ArrayExtension.get( horizontalAxisViews, ds.a( 0 ) ) );
            }

            lineRect = realPlotRect.clone();
            foreach ( var axisView in horizontalAxisViews )
            {
                lineRect = this._layoutHorizontalAxisView( axisView, render, rectangle, context, lineRect, plotLogicRect, realPlotRect, ArrayExtension.get( verticalAxisViews, ds.a( 0 ) ) );
            }

            // When plots are skipped, an empty shape list is used, and its bounding rectangle is
            // null.
            var plotShapes = layoutPlots ? this._layoutPlotViews( render, rectangle, context, coordinateSystemView._getPlotListView() ) : new List<_RectangleShape>();

            var verticalAxisRect = this.k( verticalAxisViews, rectangle.width, plotLogicRect );
            var horizontalAxisRect = this.l( horizontalAxisViews, rectangle.height, plotLogicRect );
            // _union tolerates nulls, so a side with no axis bounds still gives a usable
            // rectangle.
            var axisRect = this._union( verticalAxisRect, horizontalAxisRect );
            var plotShapesRect = this._getBoundingRectangle( plotShapes );
            // The label rectangle covers the axes and the plot. The range rectangle adds the plot
            // shapes as well. Both are limited by _limitAxisRangeRect before they are returned.
            var labelRect = this._union( axisRect, plotLogicRect.clone() );
            var rangeRect = this._union( plotShapesRect, labelRect );
            rangeRect = this._limitAxisRangeRect( rectangle, rangeRect, plotLogicRect, horizontalAxisViews, verticalAxisViews );
            labelRect = this._limitAxisRangeRect( rectangle, labelRect, plotLogicRect, horizontalAxisViews, verticalAxisViews );

            return new List<IRectangle> { rangeRect, labelRect };
        }

        /// <summary>
        /// Caps how far the bounds may reach beyond the plot on each side. The limit is the smaller
        /// of the suggested axis widths or heights summed per side and a share of the area. The
        /// rectangle passed in is mutated and returned. For example, with suggested left widths of
        /// 60 + 40 = 100 and a share above 100, a plot left of 200 and a bounds left of 50 give a
        /// delta of 150. That moves the bounds left edge in by 50.
        /// </summary>
        private IRectangle _limitAxisRangeRect(IRectangle rect, IRectangle axisRangeRect, IRectangle newPlotLogicRect, List<ILineAxisView> horizontalAxisViewArray, List<ILineAxisView> verticalAxisViewArray)
        {
            double? leftContentWidth = null;
            double? rightContentWidth = null;
            // Any vertical axis with a forced width or forced maximum width switches the share
            // from ds.d(44) to ds.d(1) for both sides.
            bool useWidthRatio = ds.a( 1 ) != 0;

            foreach (ILineAxisView axisView in verticalAxisViewArray)
            {
                if (axisView._getForceWidth(rect.width).HasValue || axisView._getForceMaxWidth(rect.width).HasValue)
                {
                    useWidthRatio = ds.a( 0 ) != 0;
                }
                double suggestWidth = axisView._getSuggestWidth(rect.width);
                var viewPos = axisView.getViewPosition();
                if (viewPos == Position.Left)
                {
                    leftContentWidth = (leftContentWidth.HasValue ? leftContentWidth.Value : ds.d( 0 )) + suggestWidth;
                }
                else if (viewPos == Position.Right)
                {
                    rightContentWidth = (rightContentWidth.HasValue ? rightContentWidth.Value : ds.d( 0 )) + suggestWidth;
                }
            }

            var leftSpace = rect.width * (useWidthRatio ? ds.d( 44 ) : ds.d( 1 ));

            if (leftContentWidth.HasValue)
            {
                var vSpace = Math.min( leftSpace, leftContentWidth.Value );
                var leftWidthDelta = newPlotLogicRect.left - axisRangeRect.left;
                if (leftWidthDelta > vSpace)
                {
                    axisRangeRect.left += leftWidthDelta - vSpace;
                    axisRangeRect.width -= leftWidthDelta - vSpace;
                }
            }

            // The right side only trims width, so the bounds keep their left edge.
            if (rightContentWidth.HasValue)
            {
                var vSpace = Math.min(leftSpace, rightContentWidth.Value);
                var rightWidthDelta = axisRangeRect.right - newPlotLogicRect.right;
                if (rightWidthDelta > vSpace)
                {
                    axisRangeRect.width -= rightWidthDelta - vSpace;
                }
            }

            double? bottomContentHeight = null;
            double? topContentHeight = null;
            // Horizontal axes decide the vertical limit in the same way, with forced heights
            // switching the share.
            bool useHeightRatio = ds.a( 1 ) != 0;

            foreach (ILineAxisView axisView in horizontalAxisViewArray)
            {
                if (axisView._getForceHeight(rect.height).HasValue || axisView._getForceMaxHeight(rect.height).HasValue)
                {
                    useHeightRatio = ds.a( 0 ) != 0;
                }

                var suggestHeight = axisView._getSuggestHeight(rect.height);
                var viewPosition = axisView.getViewPosition();
                if (viewPosition == Position.Bottom)
                {
                    bottomContentHeight = (bottomContentHeight.HasValue ? bottomContentHeight.Value : ds.d( 0 )) + suggestHeight;
                }
                else if (viewPosition == Position.Top)
                {
                    topContentHeight = (topContentHeight.HasValue ? topContentHeight.Value : ds.d( 0 )) + suggestHeight;
                }
            }

            var topSpace = rect.height * (useHeightRatio ? ds.d( 44 ) : ds.d( 1 ));

            if (bottomContentHeight.HasValue)
            {
                var hSpace = Math.min(topSpace, bottomContentHeight.Value);
                var bottomHeightDelta = axisRangeRect.bottom - newPlotLogicRect.bottom;
                if (bottomHeightDelta > hSpace)
                {
                    axisRangeRect.height -= bottomHeightDelta - hSpace;
                }
            }

            if (topContentHeight.HasValue)
            {
                var hSpace = Math.min(topSpace, topContentHeight.Value);
                var topHeightDelta = newPlotLogicRect.top - axisRangeRect.top;
                if (topHeightDelta > hSpace)
                {
                    axisRangeRect.top += topHeightDelta - hSpace;
                    axisRangeRect.height -= topHeightDelta - hSpace;
                }
            }

            return axisRangeRect;
        }

        /// <summary>
        /// Returns the area an axis actually covers, or null when its option position is None. With
        /// an other side, it unions the fitted line bounds with the label bounds. Otherwise it
        /// takes the shape bounds and unions them with the axis's own rectangle, trimmed so it
        /// never extends past the shapes on the outer side.
        /// </summary>
        private IRectangle _getVerticalAxisBounds(ILineAxisView axisView, double length)
        {
            var axisPosition = axisView._getDefinition()._option.position;
            if (axisPosition.HasValue && axisPosition.Value == AxisPosition.None)
            {
                return null;
            }

            if (axisView._hasOtherSide())
            {
                var lineBounds = this._getBoundingRectangle(axisView._getLayoutLineShapes());
                this._fitVerticalAxisBoundsWidth(lineBounds, axisView, length);
                var labelBounds = this._getBoundingRectangle(axisView._getLayoutLabelShapes());
                return this._union(lineBounds, labelBounds);
            }

            var shape = this._getBoundingRectangle(axisView._getLayoutShapes(ds.a( 1 ) != 0));
            if (shape != null)
            {
                var viewPosition = axisView.getViewPosition();
                var rect = axisView._rectangle().clone();
                if (viewPosition == Position.Right)
                {
                    if (rect.right > shape.right)
                    {
                        rect.width -= rect.right - shape.right;
                    }

                    shape = this._union(shape, rect);
                }
                else if (viewPosition == Position.Left)
                {
                    if (rect.left < shape.left)
                    {
                        var delta = shape.left - rect.left;
                        rect.left += delta;
                        rect.width -= delta;
                    }

                    shape = this._union(shape, rect);
                }
            }

            this._fitVerticalAxisBoundsWidth( shape, axisView, length);
            return shape;
        }

        private IRectangle _getHorizontalAxisBounds( ILineAxisView axisView, double length )
        {
            var axisPosition = axisView._getDefinition()._option.position;
            if ( axisPosition.HasValue && axisPosition.Value == AxisPosition.None ) return null;

            if ( axisView._hasOtherSide() )
            {
                var lineBounds = this._getBoundingRectangle( axisView._getLayoutLineShapes() );
                this._fitHorizontalAxisBoundsHeight( lineBounds, axisView, length );
                var labelBounds = this._getBoundingRectangle( axisView._getLayoutLabelShapes() );
                return this._union( lineBounds, labelBounds );
            }

            var shape = this._getBoundingRectangle( axisView._getLayoutShapes( ds.a( 1 ) != 0 ) );
            if (shape != null)
            {
                var viewPosition = axisView.getViewPosition();
                var rect = axisView._rectangle().clone();
                if (viewPosition == Position.Bottom)
                {
                    if (rect.bottom > shape.bottom)
                    {
                        rect.height -= rect.bottom - shape.bottom;
                    }

                    shape = this._union(shape, rect);
                }
                else if (viewPosition == Position.Top)
                {
                    if (rect.top < shape.top)
                    {
                        var delta = shape.top - rect.top;
                        rect.top += delta;
                        rect.height -= delta;
                    }

                    shape = this._union(shape, rect);
                }
            }

            this._fitHorizontalAxisBoundsHeight( shape, axisView, length );
            return shape;
        }

        /// <summary>
        /// Only applies when the axis has a forced width or forced maximum width, and the bounds
        /// are wider than the suggested width. The bounds narrow to that width in place. Right
        /// alignment, or no alignment on a left axis, keeps the right edge. Center moves the left
        /// edge by the excess divided by ds.d(24). Anything else keeps the left edge.
        /// </summary>
        private void _fitVerticalAxisBoundsWidth( IRectangle bounds, ILineAxisView axisView, double length )
        {
            var forceContentWidth = axisView._getForceWidth( length );
            var forceContentMaxWidth = axisView._getForceMaxWidth( length );
            if ( !forceContentWidth.HasValue && !forceContentMaxWidth.HasValue ) return;

            if ( bounds != null )
            {
                var shapeWidthMeasured = axisView._getSuggestWidth( length );
                var viewPosition = axisView.getViewPosition();
                var labelAlignment = axisView._getDefinition()._option.labelAlignment;
                if ( bounds.width > shapeWidthMeasured )
                {
                    if ( !labelAlignment.HasValue )
                    {
                        if ( viewPosition == Position.Left )
                        {
                            bounds.left += bounds.width - shapeWidthMeasured;
                        }
                    }
                    else if ( labelAlignment.Value == HAlign.Right )
                    {
                        bounds.left += bounds.width - shapeWidthMeasured;
                    }
                    else if ( labelAlignment.Value == HAlign.Center )
                    {
                        bounds.left += (bounds.width - shapeWidthMeasured) / ds.d( 24 );
                    }

                    bounds.width = shapeWidthMeasured;
                }
            }
        }

        /// <summary>
        /// When a forced height or forced maximum height exists and the bounds are taller than
        /// suggested, the bounds are cut to the suggested height in place. A top axis keeps its
        /// bottom edge and a bottom axis keeps its top edge.
        /// </summary>
        private void _fitHorizontalAxisBoundsHeight( IRectangle bounds, ILineAxisView axisView, double length )
        {
            if ( bounds != null )
            {
                var forceContentHeight = axisView._getForceHeight( length );
                var forceContentMaxHeight = axisView._getForceMaxHeight( length );
                if ( !forceContentHeight.HasValue && !forceContentMaxHeight.HasValue ) return;

                var suggestHeight = axisView._getSuggestHeight( length );
                var viewPosition = axisView.getViewPosition();

                if ( viewPosition == Position.Top && bounds.height > suggestHeight )
                {
                    bounds.top += bounds.height - suggestHeight;
                    bounds.height = suggestHeight;
                    return;
                }

                if ( viewPosition == Position.Bottom && bounds.height > suggestHeight )
                {
                    bounds.height = suggestHeight;
                }
            }
        }

        /// <summary>
        /// Null-tolerant union. Two rectangles give their union, one gives itself, and none gives
        /// null.
        /// </summary>
        private IRectangle _union( IRectangle first, IRectangle second )
        {
            if ( first != null && second != null )
            {
                return _RectangleUtility._unionOfRectangles( new[] { first, second } );
            }

            if ( first != null )
            {
                return first;
            }

            if ( second != null )
            {
                return second;
            }

            return null;
        }

        /// <summary>
        /// The content fits unless its width exceeds the available width by at least the tolerance.
        /// A height below the available height fits. A larger height fits only if it is within the
        /// tolerance.
        /// </summary>
        private bool _isSizeFitting( ISize size, ISize availableSize )
        {
            var diff = ds.d( 27 );
            if ( size.width >= availableSize.width && !( Math.abs( size.width - availableSize.width ) < diff ) )
            {
                return ds.a( 0 ) != 0;
            }

            if ( size.height < availableSize.height )
            {
                return ds.a( 1 ) != 0;
            }

            return Math.abs( size.height - availableSize.height ) < diff;
        }

        /// <summary>
        /// The rectangle is inside the bounds when its intersection with them equals it after pixel
        /// rounding. If not, it counts as inside only when it equals the bounds themselves.
        /// </summary>
        private bool _isInside(IRectangle rect, IRectangle bounds)
        {
            var intersection = _RectangleUtility._intersectionOfRectangle(new[] {rect, bounds});
            if (!_rectanglePixelRoundEqualityComparer._equalsWith(rect, intersection))
            {
                return _rectanglePixelRoundEqualityComparer._equalsWith(rect, bounds);
            }
            return ds.a( 1 ) != 0;
        }

        /// <summary>
        /// Edges that touch still count as contained, since only strict comparisons reject.
        /// </summary>
        private bool _containsRectangle( IRectangle outer, IRectangle inner )
        {
            if ( outer.width < inner.width || outer.height < inner.height )
            {
                return ds.a( 0 ) != 0;
            }

            if ( outer.left > inner.left )
            {
                return ds.a( 0 ) != 0;
            }
            if ( outer.top > inner.top )
            {
                return ds.a( 0 ) != 0;
            }
            if ( outer.bottom < inner.bottom )
            {
                return ds.a( 0 ) != 0;
            }
            if ( outer.right < inner.right )
            {
                return ds.a( 0 ) != 0;
            }

            return ds.a( 1 ) != 0;
        }

        /// <summary>
        /// Two rectangles are close when all four edges differ by less than delta.
        /// </summary>
        private bool _isRectangleClose( IRectangle first, IRectangle second )
        {
            var delta = ds.d( 27 );
            return Math.abs( second.right - first.right ) < delta
                && Math.abs( second.left - first.left ) < delta
                && Math.abs( second.top - first.top ) < delta
                && Math.abs( second.bottom - first.bottom ) < delta;
        }

        /// <summary>
        /// Moves the edges of plotRect, which callers pass as a clone, inward by however far the
        /// content sticks out past rect on each side. Gaps on the inside are ignored. An overflow
        /// as large as the size collapses it to zero. For example, with rect 0..600, content
        /// -30..620 and plot 0..600, left moves to 30 and width drops from 600 to 550.
        /// </summary>
        private IRectangle _shrinkToAxisRange( IRectangle plotRect, IRectangle axisRangeRect, IRectangle rect )
        {
            var deltaL = axisRangeRect.left - rect.left;
            var deltaR = axisRangeRect.right - rect.right;
            var deltaT = axisRangeRect.top - rect.top;
            var deltaB = axisRangeRect.bottom - rect.bottom;
            var deltaLeft = Math.abs( deltaL );
            if ( deltaL < ds.d( 0 ) )
            {
                if ( deltaLeft < plotRect.width )
                {
                    plotRect.left += deltaLeft;
                    plotRect.width -= deltaLeft;
                }
                else
                {
                    plotRect.left += plotRect.width;
                    plotRect.width = ds.d( 0 );
                }
            }

            var deltaRight = Math.abs( deltaR );
            if ( deltaR > ds.d( 0 ) )
            {
                if ( deltaRight < plotRect.width )
                {
                    plotRect.width -= deltaRight;
                }
                else
                {
                    plotRect.width = ds.d( 0 );
                }
            }

            var deltaTop = Math.abs( deltaT );
            if ( deltaT < ds.d( 0 ) )
            {
                if ( deltaTop < plotRect.height )
                {
                    plotRect.top += deltaTop;
                    plotRect.height -= deltaTop;
                }
                else
                {
                    plotRect.top += plotRect.height;
                    plotRect.height = ds.d( 0 );
                }
            }

            var deltaBottom = Math.abs( deltaB );
            if ( deltaB > ds.d( 0 ) )
            {
                if ( deltaBottom < plotRect.height )
                {
                    plotRect.height -= deltaBottom;
                }
                else
                {
                    plotRect.height = ds.d( 0 );
                }
            }

            return plotRect;
        }

        /// <summary>
        /// Enforces the view's inner minimum size on plotRect. A Number size is a fraction of the
        /// area; for example, 0.5 with a 400 height gives 200. A Value size is absolute. A
        /// too-narrow plot grows toward the sides where vertical axes sit, Near or Far. With no
        /// such axis, the width is left unchanged.
        /// </summary>
        private IRectangle _applyInnerMinSize(IRectangle plotRect, IRectangle rectangle, IXyCartesianCoordinateSystemView coordinateSystemView)
        {
            var minSize = coordinateSystemView._innerMinSize();
            if (minSize == null) return plotRect;

            var horizontalViews = coordinateSystemView._getHorizontalAxisViews();
            var verticalViews = coordinateSystemView._getVerticalAxisViews();

            double? minHeight = null;
            var height = minSize.height;
            if (height != null)
            {
                if (height.type == ValueType.Number)
                {
                    minHeight = height.value * rectangle.height;
                }
                else if (height.type == ValueType.Value)
                {
                    minHeight = height.value;
                }
            }

            double? minWidth = null;
            var width = minSize.width;
            if (width != null)
            {
                if (width.type == ValueType.Number)
                {
                    minWidth = width.value * rectangle.width;
                }
                else if (width.type == ValueType.Value)
                {
                    minWidth = width.value;
                }
            }

            if (minWidth.HasValue)
            {
                if (plotRect.width < minWidth.Value)
                {
                    double leftDistance = plotRect.left - rectangle.left;
                    double rightDistance = rectangle.right - plotRect.right;
                    double deltaW = minWidth.Value - plotRect.width;
                    bool useLeft = ds.a( 0 ) != 0;
                    bool useRight = ds.a( 0 ) != 0;

                    foreach (var axisView in verticalViews)
                    {
                        if (axisView.position == AxisPosition.Near)
                        {
                            useLeft = ds.a( 1 ) != 0;
                        }
                        else if (axisView.position == AxisPosition.Far)
                        {
                            useRight = ds.a( 1 ) != 0;
                        }
                    }

                    // With axes on both sides, the plot grows around itself, moving left by deltaW
                    // times ds.d(27).
                    if ( useLeft & useRight )
                    {
                        plotRect.left -= deltaW * ds.d( 27 );
                        plotRect.width += deltaW;
                    }
                    else if ( useLeft )
                    {
                        // Near axes only: the plot grows to the right, and if the room on the
                        // right is short, it borrows the shortfall on the left. For example, with
                        // deltaW 50 and rightDistance 20, left moves by 30 and width grows by 50.
                        if (rightDistance < deltaW)
                        {
                            var delta = deltaW - rightDistance;
                            plotRect.left -= delta;
                            plotRect.width += rightDistance + delta;
                        }
                        else
                        {
                            plotRect.width += deltaW;
                        }
                    }
                    else if ( useRight )
                    {
                        // Far axes only: the plot grows to the left, and if the room on the left
                        // is short, it takes that room and adds the rest on the right.
                        if (leftDistance < deltaW)
                        {
                            var delta = deltaW - leftDistance;
                            plotRect.left -= leftDistance;
                            plotRect.width += leftDistance + delta;
                        }
                        else
                        {
                            plotRect.left -= deltaW;
                            plotRect.width += deltaW;
                        }
                    }
                }
            }

            if (minHeight.HasValue)
            {
                if (plotRect.height < minHeight.Value)
                {
                    var topDistance = plotRect.top - rectangle.top;
                    var bottomDistance = rectangle.bottom - plotRect.bottom;
                    var deltaH = minHeight.Value - plotRect.height;

                    var useBottom = ds.a( 0 ) != 0;
                    var useTop = ds.a( 0 ) != 0;
                    // For horizontal axes, Near sets useTop and Far sets useBottom.
                    foreach (var axisView in horizontalViews)
                    {
                        if ( axisView.position == AxisPosition.Near )
                        {
                            useTop = ds.a( 1 ) != 0;
                        }
                        else if ( axisView.position == AxisPosition.Far )
                        {
                            useBottom = ds.a( 1 ) != 0;
                        }
                    }

                    if ( useBottom & useTop )
                    {
                        plotRect.top -= deltaH * ds.d( 27 );
                        plotRect.height += deltaH;
                    }
                    else if ( useBottom )
                    {
                        // When the room below is short, the top moves up by the shortfall, and the
                        // height still grows by the full deltaH.
                        if ( bottomDistance < deltaH )
                        {
                            var delta = deltaH - bottomDistance;
                            plotRect.top -= delta;
                            plotRect.height += deltaH;
                        }
                        else
                        {
                            plotRect.height += deltaH;
                        }
                    }
                    else if ( useTop )
                    {
                        // When the room above is smaller than deltaH, only the height grows, which
                        // extends the bottom. Otherwise the top moves up by deltaH.
                        if ( topDistance < deltaH )
                        {
                            plotRect.height += deltaH;
                        }
                        else
                        {
                            plotRect.top -= deltaH;
                            plotRect.height += deltaH;
                        }
                    }
                }
            }
            return plotRect;
        }

        /// <summary>
        /// Moves plotRect without resizing it, toward the side where the content has room inside
        /// rect. The shift is the smaller of the room and the overflow. For example, with rect
        /// 0..600 and content 10..630, deltaL is 10 and deltaR is -30, so the plot moves left by
        /// 10. A side that both overflows and has room on both ends is left alone.
        /// </summary>
        private IRectangle _shiftToAxisRange(IRectangle plotRect, IRectangle axisRangeRect, IRectangle rect)
        {
            var deltaL = axisRangeRect.left - rect.left;
            var deltaR = rect.right - axisRangeRect.right;
            var deltaT = axisRangeRect.top - rect.top;
            var deltaB = rect.bottom - axisRangeRect.bottom;

            var absLeft = Math.abs( deltaL );
            var absRight = Math.abs( deltaR );
            if ( deltaL >= ds.d( 0 ) && deltaR <= ds.d( 0 ) )
            {
                if ( absLeft > absRight )
                {
                    plotRect.left -= absRight;
                }
                else
                {
                    plotRect.left -= absLeft;
                }
            }
            else if ( deltaR >= ds.d( 0 ) && deltaL <= ds.d( 0 ) )
            {
                if ( absRight > absLeft )
                {
                    plotRect.left += absLeft;
                }
                else
                {
                    plotRect.left += absRight;
                }
            }

            var absTop = Math.abs( deltaT );
            var absBottom = Math.abs( deltaB );
            if ( deltaT >= ds.d( 0 ) && deltaB <= ds.d( 0 ) )
            {
                if ( absTop > absBottom )
                {
                    plotRect.top -= absBottom;
                }
                else
                {
                    plotRect.top -= absTop;
                }
            }
            else if ( deltaB >= ds.d( 0 ) && deltaT <= ds.d( 0 ) )
            {
                if ( absBottom > absTop )
                {
                    plotRect.top += absTop;
                }
                else
                {
                    plotRect.top += absBottom;
                }
            }

            return plotRect;
        }

        /// <summary>
        /// Grows plotRect into the unused room between the content and rect on each side, taking
        /// the adjustMaxRange share of that room. For example, 40 free pixels on the left with
        /// share f move left by 40f and widen the plot by 40f. Sides where the content overflows
        /// are not changed.
        /// </summary>
        private IRectangle _expandToAxisRange( IRectangle plotRect, IRectangle axisRangeRect, IRectangle rect, double adjustMaxRange )
        {
            var deltaL = axisRangeRect.left - rect.left;
            var deltaR = rect.right - axisRangeRect.right;
            var deltaT = axisRangeRect.top - rect.top;
            var deltaB = rect.bottom - axisRangeRect.bottom;
            if ( deltaL > ds.d( 0 ) )
            {
                plotRect.left -= deltaL * adjustMaxRange;
                plotRect.width += deltaL * adjustMaxRange;
            }

            if ( deltaR > ds.d( 0 ) )
            {
                plotRect.width += deltaR * adjustMaxRange;
            }

            if ( deltaT > ds.d( 0 ) )
            {
                plotRect.top -= deltaT * adjustMaxRange;
                plotRect.height += deltaT * adjustMaxRange;
            }

            if ( deltaB > ds.d( 0 ) )
            {
                plotRect.height += deltaB * adjustMaxRange;
            }

            return plotRect;
        }

        /// <summary>
        /// Horizontal limits apply only when vertical axes exist, and vertical limits only when
        /// horizontal axes exist. The minimum size is applied last, so it wins over these limits.
        /// </summary>
        private IRectangle _adjustPlotRect(IRectangle plotRect, IRectangle axisRangeRect, IRectangle rectangle, IXyCartesianCoordinateSystemView coordinateSystemView)
        {
            var horizontalViews = coordinateSystemView._getHorizontalAxisViews();
            var verticalViews = coordinateSystemView._getVerticalAxisViews();

            if (verticalViews.Count > ds.a(0))
            {
                plotRect = this._adjustPlotRectHorizontally(plotRect, axisRangeRect, rectangle, verticalViews);
            }

            if (horizontalViews.Count > ds.a(0))
            {
                plotRect = this._adjustPlotRectVertically(plotRect, axisRangeRect, rectangle, horizontalViews);
            }

            return this._applyInnerMinSize(plotRect, rectangle, coordinateSystemView);
        }

        /// <summary>
        /// Measures how much of the area width the content to the left and right of the plot takes.
        /// It measures from the plot edge to the outer of the content and area edges, as fractions.
        /// For example, with width 1000, plot left 300 and content left 0, the left share is 0.3.
        /// Excess overflow shrinks the plot, and which sides count depends on the axes found on
        /// each side.
        /// </summary>
        private IRectangle _adjustPlotRectHorizontally(IRectangle plotRect, IRectangle axisRangeRect, IRectangle rectangle, List<IAxisView> axisViews)
        {
            var stackedValue = rectangle.width;

            var hasForceWidth = ds.a(0) != 0;
            var hasLeftSide = ds.a(0) != 0;
            var hasRightSide = ds.a(0) != 0;
            foreach (ILineAxisView axisView in axisViews)
            {
                if (!hasForceWidth)
                {
                    if (axisView._getForceWidth(stackedValue).HasValue || axisView._getForceMaxWidth(stackedValue).HasValue)
                    {
                        hasForceWidth = ds.a(1) != 0;
                    }
                }

                var labelViewPosition = axisView.getLabelPosition();
                var viewPosition = axisView.getViewPosition();

                if (labelViewPosition == Position.Left || viewPosition == Position.Left)
                {
                    hasLeftSide = ds.a(1) != 0;
                }

                if (labelViewPosition == Position.Right || viewPosition == Position.Right)
                {
                    hasRightSide = ds.a(1) != 0;
                }
            }

            var actualLeftWidth = Math.max(ds.d(0), plotRect.left - Math.min(axisRangeRect.left, rectangle.left));
            var actualRightWidth = Math.max(ds.d(0), Math.max(axisRangeRect.right, rectangle.right) - plotRect.right);
            var overflowLeftPer = actualLeftWidth / stackedValue;
            var overflowRightPer = actualRightWidth / stackedValue;

            // With a forced width, a total share above ds.d(1) collapses the plot to zero width.
            // Its position depends on which sides carry axes and on which qualifying sides reach
            // the ds.d(27) share.
            if (hasForceWidth)
            {
                if (overflowLeftPer + overflowRightPer > ds.d(1))
                {
                    var minPercent = ds.d(27);
                    var shrinkLeft = hasLeftSide && overflowLeftPer >= minPercent;
                    var shrinkRight = hasRightSide && overflowRightPer >= minPercent;
                    if (shrinkLeft & shrinkRight)
                    {
                        plotRect.left = rectangle.left + stackedValue * minPercent;
                        plotRect.width = ds.d(0);
                    }
                    else if (shrinkLeft & hasRightSide)
                    {
                        plotRect.left = rectangle.right - actualRightWidth;
                        plotRect.width = ds.d(0);
                    }
                    else if (shrinkRight & hasLeftSide)
                    {
                        plotRect.left = rectangle.left + actualLeftWidth;
                        plotRect.width = ds.d(0);
                    }
                }
            }
            else
            {
                // Without a forced width, a total share above ds.d(44) gives the plot a fixed
                // width of ds.d(39) of the area. It is placed after the left content, before the
                // right content, or at the ds.d(74) mark when both sides qualify.
                var minRatio = ds.d(39);
                if ( overflowLeftPer + overflowRightPer > ds.d( 44 ) )
                {
                    var limitRatio = ds.d( 74 );
                    var shrinkLeft = hasLeftSide && overflowLeftPer >= limitRatio;
                    var shrinkRight = hasRightSide && overflowRightPer >= limitRatio;
                    if ( shrinkLeft & shrinkRight )
                    {
                        plotRect.left = rectangle.left + stackedValue * limitRatio;
                        plotRect.width = stackedValue * minRatio;
                    }
                    else if ( shrinkLeft )
                    {
                        plotRect.left = rectangle.right - actualRightWidth - stackedValue * minRatio;
                        plotRect.width = stackedValue * minRatio;
                    }
                    else if ( shrinkRight )
                    {
                        plotRect.left = rectangle.left + actualLeftWidth;
                        plotRect.width = stackedValue * minRatio;
                    }
                }
            }

            return plotRect;
        }

        /// <summary>
        /// The vertical counterpart. It works from the area height, the top and bottom content
        /// shares, and axes whose label or view position is Top or Bottom.
        /// </summary>
        private IRectangle _adjustPlotRectVertically(IRectangle plotRect, IRectangle axisRangeRect, IRectangle rectangle, List<IAxisView> axisViews)
        {
            var stackedValue = rectangle.height;

            var hasForceHeight = ds.a( 0 ) != 0;
            var hasTopSide = ds.a( 0 ) != 0;
            var hasBottomSide = ds.a( 0 ) != 0;
            foreach (ILineAxisView axisView in axisViews)
            {
                if (!hasForceHeight)
                {
                    if (axisView._getForceHeight(stackedValue).HasValue || axisView._getForceMaxHeight(stackedValue).HasValue)
                    {
                        hasForceHeight = ds.a(1) != 0;
                    }
                }

                var labelViewPosition = axisView.getLabelPosition();
                var viewPosition = axisView.getViewPosition();
                if (labelViewPosition == Position.Top || viewPosition == Position.Top)
                {
                    hasTopSide = ds.a(1) != 0;
                }

                if (labelViewPosition == Position.Bottom || viewPosition == Position.Bottom)
                {
                    hasBottomSide = ds.a(1) != 0;
                }
            }

            // The shares run from the plot edge to the outer of the content and area edges, so
            // content inside the area still counts.
            var actualTopHeight = Math.max(ds.d(0), plotRect.top - Math.min(axisRangeRect.top, rectangle.top));
            var actualBottomHeight = Math.max(ds.d(0), Math.max(axisRangeRect.bottom, rectangle.bottom) - plotRect.bottom);
            var overflowTopPer = actualTopHeight / stackedValue;
            var overflowBottomPer = actualBottomHeight / stackedValue;

            if (hasForceHeight)
            {
                if (overflowTopPer + overflowBottomPer > ds.d(1))
                {
                    var minPercent = ds.d(27);
                    var shrinkTop = hasTopSide && overflowTopPer >= minPercent;
                    var shrinkBottom = hasBottomSide && overflowBottomPer >= minPercent;
                    if (shrinkTop & shrinkBottom)
                    {
                        plotRect.top = rectangle.top + stackedValue * minPercent;
                        plotRect.height = ds.d(0);
                    }
                    else if (shrinkTop & hasBottomSide)
                    {
                        plotRect.top = rectangle.bottom - actualBottomHeight;
                        plotRect.height = ds.d(0);
                    }
                    else if (shrinkBottom & hasTopSide)
                    {
                        plotRect.top = rectangle.top + actualTopHeight;
                        plotRect.height = ds.d(0);
                    }
                }
            }
            else
            {
                var minRatio = ds.d(39);
                if (overflowTopPer + overflowBottomPer > ds.d(44))
                {
                    var limitRatio = ds.d( 74 );
                    var shrinkTop = hasTopSide && overflowTopPer >= limitRatio;
                    var shrinkBottom = hasBottomSide && overflowBottomPer >= limitRatio;
                    if ( shrinkTop & shrinkBottom )
                    {
                        plotRect.top = rectangle.top + stackedValue * limitRatio;
                        plotRect.height = stackedValue * minRatio;
                    }
                    else if ( shrinkTop )
                    {
                        plotRect.top = rectangle.bottom - actualBottomHeight - stackedValue * minRatio;
                        plotRect.height = stackedValue * minRatio;
                    }
                    else if ( shrinkBottom )
                    {
                        plotRect.top = rectangle.top + actualTopHeight;
                        plotRect.height = stackedValue * minRatio;
                    }
                }
            }

            return plotRect;
        }

        /// <summary>
        /// Each shape is a four-corner figure that may be rotated. Its axis-aligned bounds come
        /// from the min and max of the corners, and all of them are unioned. An empty list gives
        /// null.
        /// </summary>
        private IRectangle _getBoundingRectangle( List<_RectangleShape> shapes )
        {
            IRectangle cRange = null;
            foreach ( var rect in shapes )
            {
                var minX = Math.min( rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x );
                var maxX = Math.max( rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x );
                var minY = Math.min( rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y );
                var maxY = Math.max( rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y );

                var cPlotRange = DrawingFactory.buildRectangle( minX, minY, maxX - minX, maxY - minY );
                cRange = this._union( cRange, cPlotRange );
            }
            return cRange;
        }

        /// <summary>
        /// Keeps the top-left corner and divides the size by the view sizes, turning a visible
        /// rectangle into the logical scrolling extent.
        /// </summary>
        private IRectangle _scaleRectangle( IRectangle rect, double horizontalViewSize, double verticalViewSize )
        {
            return DrawingFactory.buildRectangle( rect.left, rect.top, rect.width / horizontalViewSize, rect.height / verticalViewSize );
        }

        /// <summary>
        /// One shared comparer, built with ds.d(27), that every loop uses to test whether a
        /// rectangle is unchanged after pixel rounding.
        /// </summary>
        public static readonly IEqualityComparer<IRectangle> _rectanglePixelRoundEqualityComparer =
            new _RectanglePixelRoundEqualityComparer(ds.d(27));
    }
}
