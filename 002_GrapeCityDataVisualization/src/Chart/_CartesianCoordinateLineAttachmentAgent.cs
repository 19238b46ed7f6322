/*
 * Turns a line's start and end coordinate values into drawing points on a cartesian group view,
 * for both polar and non-polar axis modes. lineAttachmentInfo reads the coordinates from the
 * attached object and resolves each endpoint separately. An endpoint flagged as centered becomes
 * the group view's center. Any other endpoint goes through _toPoint, which picks the axes and
 * passes each value through _axisValue to the axis scale models. The only state is the group view
 * given at construction, and each call reads its axes, swap flag and axis mode afresh.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace  GrapeCity.DataVisualization.Chart {
    /// <remarks>
    /// Represents the cartesian coordinate line attachment agent.
    /// </remarks>
    public class _CartesianCoordinateLineAttachmentAgent : _LineAttachmentAgent {
        /// <summary>
        /// The cartesian group view to witch the line attach.
        /// </summary>
        private readonly ICartesianGroupView _groupView;

        /// <summary>
        /// Get the line attachment information of this agent.
        /// </summary>
        public override ILineAttachInfo lineAttachmentInfo(IQueryInterface obj) {
            // If the object does not expose ILineCoordinateValues, the cast yields null and the
            // method falls through to return null.
            ILineCoordinateValues clc = _queryInterface(obj, ShapeDefaultOptions.typeName ) as ILineCoordinateValues ;
            if (clc != null) {
                IPoint startPoint;
                {
                    // A centered endpoint ignores its x and y and takes the group view's _cx and
                    // _cy.
                    if ((clc._start()._center() )) {
                        startPoint = DrawingFactory.buildPoint( this._groupView._cx(), this._groupView._cy() );
                    }
                    else {
                        startPoint = this._toPoint((clc._start()).x, (clc._start()).y);
                    }
                }

                IPoint endPoint;
                {
                    if ((clc._end()._center() )) {
                        endPoint = DrawingFactory.buildPoint( this._groupView._cx(), this._groupView._cy() );
                    }
                    else {
                        endPoint = this._toPoint((clc._end()).x, (clc._end()).y);
                    }
                }

                // Both endpoints must resolve; if _toPoint returned null for either one, no
                // attachment info is produced.
                if ( ( ( startPoint != null ) && ( endPoint != null ) ) ) {
                    _LineAttachInfo info = new _LineAttachInfo();
                    info.start = startPoint;
                    info.end = endPoint;
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the cartesian group view to witch the line attach.
        /// </summary>
        private ICartesianGroupView _getGroupView() {
            return this._groupView;
        }

        /// <summary>
        /// Create a _CartesianCoordinateLineAttachmentAgent with the specified cartesian group view.
        /// </summary>
        /// <param name="groupView">The cartesian group view to witch Create a _CartesianCoordinateLineAttachmentAgent.</param>
        public _CartesianCoordinateLineAttachmentAgent( ICartesianGroupView groupView ) {
            this._groupView = groupView;
        }

        /// <summary>
        /// Maps a data-space pair to a drawing point. It returns null when a scale model yields no
        /// value for a coordinate the chosen mode needs.
        /// </summary>
        private IPoint _toPoint( double? x, double? y ) {
            AxisMode axisMode = this._getGroupView()._getAxisMode();
            double? angle = new double?() , radius = new double?();
            IAxisView xAxisView;
            IAxisView yAxisView;
            {
                // With swapped axes, x values are read against the vertical axis and y values
                // against the horizontal one.
                if ((this._getGroupView()._getSwapAxes() )) {
                    xAxisView = this._getGroupView()._verticalAxisView();
                    yAxisView = this._getGroupView()._horizontalAxisView();
                }
                else {
                    yAxisView = this._getGroupView()._verticalAxisView();
                    xAxisView = this._getGroupView()._horizontalAxisView();
                }
            }

            // A missing coordinate defaults to the minimum of its axis scale, so an endpoint given
            // only y sits at the x axis minimum.
            if ( !x.HasValue ) {
                x = xAxisView._scaleModel._minimum;
            }

            if ( !y.HasValue ) {
                y = yAxisView._scaleModel._minimum;
            }

            // In polar mode, one axis supplies the angle and the other the radius. Which one does
            // which depends on the swap flag. If either value cannot be scaled, the point is null.
            if ( AxisMode.polar == axisMode ) {
                double? axisValue;
                double? otherValue;
                double offset;
                {
                    if ((this._getGroupView()._getSwapAxes() )) {
                        axisValue = this._axisValue(xAxisView, x);
                        if ( axisValue.HasValue ) {
                            otherValue = axisValue;
                            offset = Math.PI / 24;
                            angle = !otherValue.HasValue ? new double?() : (otherValue ?? 0) + offset;
                        }

                        otherValue = this._axisValue(yAxisView, y);
                        if ( otherValue.HasValue ) {
                            offset = Math.PI / 24;
                            axisValue = otherValue;
                            radius = !axisValue.HasValue ? new double?() : offset + (axisValue ?? 0);
                        }
                    }
                    else {
                        double? angleValue = this._axisValue(yAxisView, y);
                        if ( angleValue.HasValue ) {
                            axisValue = angleValue;
                            offset = Math.PI / 24;
                            angle = !axisValue.HasValue ? new double?() : (axisValue ?? 0) + offset;
                        }

                        radius = this._axisValue(xAxisView, x);
                    }
                }
                ;
                if ( ( ( angle.HasValue ) && ( radius.HasValue ) ) ) {
                    // Subtracting π/24 removes the offset added to the angle above, so the point
                    // angle equals the scaled angle value. For example, a scaled angle of 0 and a
                    // radius r put the point at (cx + r, cy).
                    double pointAngle = (double)angle - Math.PI / 24;
                    return DrawingFactory.buildPoint( this._getGroupView()._cx() + (double)radius * Math.cos( pointAngle ), this._getGroupView()._cy() + (double)radius * Math.sin( pointAngle ) );
                }
            }
            else {
                // Swapping here pairs x with the horizontal axis and y with the vertical axis
                // before scaling.
                if ((this._getGroupView()._getSwapAxes() )) {
                    double? temp = x;
                    x = y;
                    y = temp;
                }

                IAxisView verticalAxisView = this._getGroupView()._verticalAxisView();
                IAxisView horizontalAxisView = this._getGroupView()._horizontalAxisView();
                if ( !x.HasValue ) {
                    x = horizontalAxisView._scaleModel._minimum;
                }

                if ( !y.HasValue ) {
                    y = verticalAxisView._scaleModel._minimum;
                }

                double? xValue = this._axisValue(horizontalAxisView, x);
                double? yValue = this._axisValue(verticalAxisView, y);
                if ( ( ( xValue.HasValue ) && ( yValue.HasValue ) ) ) {
                    // The scaled axis values are used directly as the point's coordinates.
                    return DrawingFactory.buildPoint( (double)xValue, (double)yValue );
                }
            }

            return null;
        }

        /// <summary>
        /// For a radial axis whose orientation is not inward, a null value counts as 0, and the
        /// axis radius offset is added before scaling. For example, value 5 with offset 2 is scaled
        /// as 7. Inward radial axes and all other axes scale the value unchanged.
        /// </summary>
        private double? _axisValue( IAxisView axisView, double? value ) {
            if ( axisView is IRadialAxisView ) {
                IRadialAxisView radialAxisView = axisView as IRadialAxisView;
                if (radialAxisView._getDefinition()._orientation != RadialAxisOrientation.inward) {
                    return radialAxisView._scaleModel._value( _Utility._toNonNullNumber(value, 0) + radialAxisView._getRadiusOffset() );
                }
            }

            return axisView._scaleModel._value( value );
        }
    }
}
