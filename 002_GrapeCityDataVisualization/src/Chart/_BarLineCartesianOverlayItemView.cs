/*
 * Draws connector lines between neighbouring data points of a bar-like cartesian plot, as an
 * overlay item bound to one cartesian group view. _drawView walks every series of the group and
 * asks the series whether each consecutive pair of viewport points is connected. It hands each
 * connected pair to _createConnectorLine, which picks the endpoints for funnel, rectangular bar or
 * radial bar points from axis reversal, axis swap and the sign of each point. The resulting shapes
 * are kept in _lines for the current draw and painted inside the plot's clipping region, all
 * sharing one style taken from the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IBarLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IBarLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Lines built by the most recent non-label draw pass; _drawView replaces the list each
        /// time, so it reflects only the last pass.
        /// </summary>
        private List<ILineGraphicsShape> _lines = new List<ILineGraphicsShape>();

        public _BarLineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        { }
        
        /// <summary>
        /// No layout work is done here; lines are computed during drawing from the already laid-out
        /// point views.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        { 
        }

		/// <summary>
		/// Returns a line from previousView to currentView, or null when the two are not both
		/// funnel, both rectangular bar or both radial bar point views, or when a funnel corner is
		/// missing. Checks run in that order, so a funnel previous view with a non-funnel current
		/// view still falls through to the bar checks.
		/// </summary>
		private ILineGraphicsShape _createConnectorLine(IPointView previousView, ICartesianPointView currentView, IStyle style)
        {
            ICartesianGroupView acgv = _getCartesianGroupView();

            bool isHAxisReversed = acgv._horizontalAxisView()._scaleModel._getReversed();
            bool isVAxisReversed = acgv._verticalAxisView()._scaleModel._getReversed();
            
            if(previousView as IFunnelPointView != null)
            {
                if(currentView as IFunnelPointView != null)
                {
                    // Funnel points join the top-right corner of the earlier segment to the
                    // top-left corner of the next.
                    var apv = (previousView as IFunnelPointView)._getTopRight();
                    var curpv = (currentView as IFunnelPointView)._getTopLeft();

                    if(apv == null || curpv == null)
                    {
                        return null;
                    }

                    return new _LineGraphicsShape(apv.x, apv.y, curpv.x, curpv.y, style, null, null);
                }
            }

            if (previousView as IBarXyCartesianPointView != null)
            {
                if (currentView as IBarXyCartesianPointView != null)
                {
                    var apv = (previousView as IBarXyCartesianPointView);
                    var curpv = (currentView as IBarXyCartesianPointView);

                    // With swapped axes the line runs from the earlier bar's top edge to the next
                    // bar's bottom edge, with both flipped when the vertical axis is reversed; the
                    // horizontal side is chosen per point from reversal and sign.
                    if (_isSwapedAxes())
                    {
						// _xor flips the side once for a reversed horizontal axis and once for a
						// negative point, so the two cancel: a negative bar on a reversed axis
						// uses its right edge, like a positive bar on a normal axis.
						double c1 = (_xor(isHAxisReversed, this._isNegative(apv)) ? 
										apv._getBarRectangle().left : 
										apv._getBarRectangle().right);

						double c2 = (isVAxisReversed ? 
										apv._getBarRectangle().bottom : 
										apv._getBarRectangle().top);

						double c3 = (_xor(isHAxisReversed, this._isNegative(curpv)) ? 
										curpv._getBarRectangle().left :
										curpv._getBarRectangle().right);

						double c4 = (isVAxisReversed ? 
										curpv._getBarRectangle().top :
										curpv._getBarRectangle().bottom);

						return new _LineGraphicsShape(c1, c2, c3, c4, style, null, null);
                    }
                    else
                    {
						// Without swap, x goes from the earlier bar's right edge to the next bar's
						// left edge, exchanged for a reversed horizontal axis. Example with
						// neither axis reversed: a positive bar uses its top, while a negative one
						// gives _xor(false, true) = true and uses its bottom.
						double c1 = (isHAxisReversed ?
										apv._getBarRectangle().left :
										apv._getBarRectangle().right);

						double c2 = (_xor(isVAxisReversed, this._isNegative(apv)) ?
										apv._getBarRectangle().bottom :
										apv._getBarRectangle().top);

						double c3 = (isHAxisReversed ?
										curpv._getBarRectangle().right :
										curpv._getBarRectangle().left);

						var c4 = (_xor(isVAxisReversed, this._isNegative(curpv)) ?
										curpv._getBarRectangle().bottom :
										curpv._getBarRectangle().top);

						return new _LineGraphicsShape(c1, c2, c3, c4, style, null, null);
                    }
                }
            }

            if (previousView as IBarRadialCartesianPointView != null)
            {
                if (currentView as IBarRadialCartesianPointView != null)
                {
                    var apv = (previousView as IBarRadialCartesianPointView);
                    var curpv = (currentView as IBarRadialCartesianPointView);

                    // Radial bars are handled in angle and radius rather than pixels: the angle is
                    // the start or the end (start plus sweep) of the point's arc, the radius is
                    // inner or outer, and _getPointCoordOnDonutShape turns each pair into an x, y
                    // endpoint.
                    if (_isSwapedAxes())
                    {
						var c1 = (_xor(isHAxisReversed, this._isNegative(apv)) ?
										apv._getStartAngle() :
										apv._getStartAngle() + apv._getSweepAngle());

						var c2 = (isVAxisReversed ?
										apv._getInnerRadius() :
										apv._getRadius());

						var c3 = (_xor(isHAxisReversed, this._isNegative(curpv)) ?
										curpv._getStartAngle() :
										curpv._getStartAngle() + curpv._getSweepAngle());

						var c4 = (isVAxisReversed ?
										curpv._getRadius() :
										curpv._getInnerRadius());

						var hioColorCode = apv._getPointCoordOnDonutShape(c1, c2);
						var hioColorCode2 = curpv._getPointCoordOnDonutShape(c3, c4);

						return new _LineGraphicsShape(hioColorCode.x, hioColorCode.y, hioColorCode2.x, hioColorCode2.y, style, null, null);
                    }
                    else
                    {
                        // Without swap the axes exchange roles: vertical reversal and sign choose
                        // the end of the arc, and horizontal reversal chooses the radius.
                        double startAngle = (_xor(isVAxisReversed, this._isNegative(apv)) ?
													apv._getStartAngle() :
													apv._getStartAngle() + apv._getSweepAngle());

						double innerRadius = (isHAxisReversed ?
													apv._getInnerRadius() :
													apv._getRadius());

						double startAngle2 = (_xor(isVAxisReversed, this._isNegative(curpv)) ?
													curpv._getStartAngle() :
													curpv._getStartAngle() + curpv._getSweepAngle());

						double radius = (isHAxisReversed ?
												curpv._getRadius() :
												curpv._getInnerRadius());

						var hioColorCode3 = apv._getPointCoordOnDonutShape(startAngle, innerRadius);
						var hioColorCode4 = curpv._getPointCoordOnDonutShape(startAngle2, radius);

						return new _LineGraphicsShape(hioColorCode3.x, hioColorCode3.y, hioColorCode4.x, hioColorCode4.y, style, null, null);
                    }
                }
            }
            
            return null;
        }

		/// <summary>
		/// Range points count as negative when their value is below their previous value, with null
		/// parts read as 0; for example, value 3 with previous 5 gives true. Other points, and
		/// range points without a display value, use the inverse of _isPositive.
		/// </summary>
		private bool _isNegative(ICartesianPointView pointView)
        {
			if(pointView._isRangePointView())
			{
				var dnv = pointView._getDisplayValue();
				if(dnv != null)
				{
					double c = _Utility._toNonNullNumber(dnv.value, 0);
					double d = _Utility._toNonNullNumber(dnv.previous, 0);
					return c < d;
				}
			}

			return pointView._isPositive() == false;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Connectors are built only in the non-label pass, so a label pass leaves _lines as it
            // was.
            if (context._renderLabel)
                return;

            _lines = new List<ILineGraphicsShape>();

            // One style derived from the owner's bar-line style is shared by every line of this
            // pass.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_owner._getBarLineStyle());

            _getCartesianGroupView()._traverseCartesianSeriesView<ITraverseContext>(delegate (ICartesianSeriesView seriesView, ITraverseContext traverseContext)
            {
                var views = seriesView._viewportPointViews();
                // Only neighbouring pairs are joined, so n viewport points give at most n - 1
                // lines, and an empty or single-point series adds none.
                for (var i = 0; i < views.Count - 1; i++)
                {
                    var pv = views.get(i);
                    var npv = views.get(i + 1);
                    if (seriesView._getConnectedStatus(pv, npv))
                    {
                        var line = this._createConnectorLine(pv, npv, style);
                        if (line != null)
                        {
                            _lines.push(line);
                        }
                    }
                }
            }, null);

            // No render group is created when no pair produced a line.
            if (_lines.Count <= 0)
                return;

            // Lines are drawn inside a group clipped to the plot's clipping region, so connectors
            // outside the plot area are cut off.
            render.drawGroup(null, _getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(), null, delegate (IRender groupRender)
            {
                foreach(var line in _lines)
                {
                    line._draw(groupRender);
                }
            });
        }
    }
}
