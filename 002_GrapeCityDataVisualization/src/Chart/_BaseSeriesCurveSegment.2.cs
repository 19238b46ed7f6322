/*
 * Base class for one drawable, hit-testable piece of a series curve. The constructor keeps the
 * given locations and style, and builds parallel anchor X/Y lists from the locations. `_points`,
 * `_segmentXs` and `_segmentYs` are not assigned here, yet drawing, point access and hit testing
 * read them, so they must be filled before those members run. `_drawShape` and `_contains` work on
 * the flat `_points` path. `_hittest` works on the per-segment coordinate lists. `_createPoints`,
 * `_fromLocation` and `_lineAspectToStepLineType` are protected helpers for building that data.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSeriesCurveSegment<TOwner, TLocation, TSeriesCurveSegment> :
        ISeriesCurveSegment<TLocation>, IWithContains, IWithLocations<TLocation>, ISegmentedLine,
        ISegmentHittestShape, IShapePointsAccesser, IQueryInterface
        where TOwner : class, ISeriesCurve<TLocation, TSeriesCurveSegment>
        where TLocation : class, IDataPointXyLocation
        where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation>
    {
        protected readonly TOwner _owner;
        protected readonly IReadOnlyList<TLocation> _locations;
        private readonly IStyle _style;
        /// <summary>
        /// Flat list of drawing points read by `_drawShape`, `_getShapePoint`, `_getPointsLength`
        /// and `_contains`.
        /// </summary>
        protected List<IPoint> _points;
        /// <summary>
        /// Outer index is the segment, and each inner list holds one polyline's X values, paired by
        /// position with the same entries of `_segmentYs`.
        /// </summary>
        protected List<List<double>> _segmentXs;
        protected List<List<double>> _segmentYs;
        /// <summary>
        /// Holds only locations whose X and Y are both present and not NaN, so an anchor index need
        /// not match the index of the same location in `_locations`.
        /// </summary>
        protected readonly List<double> _anchorXs;
        protected readonly List<double> _anchorYs;
        public _BaseSeriesCurveSegment(TOwner owner, IReadOnlyList<TLocation> locations, IStyle style)
        {
            var anchorXs = new List<double>();
            var anchorYs = new List<double>();

            _owner = owner;
            _locations = locations;
            // A location missing either coordinate, or with a NaN one, is dropped from both anchor
            // lists so the two lists stay the same length.
            locations.forEach((a) =>
            {
                var x = a._getX();
                var y = a._getY();
                if (x != null && y != null)
                {
                    if (
                        !TypeScript.Functions.isNaN(x)
                        && !TypeScript.Functions.isNaN(y)
                    )
                    {
                        anchorXs.push(x.Value);
                        anchorYs.push(y.Value);
                    }
                }
            });
            _style = style;

            _anchorXs = anchorXs;
            _anchorYs = anchorYs;
        }

        public IStyle _getStyle()
        {
            return _style;
        }
        public void _drawShape(IRender render, IRenderContext context)
        {
            var xs = _getPoints().map(a => a.x);
            var ys = _getPoints().map(a => a.y);
            // Extra entries in the longer coordinate list are ignored, and with fewer than two
            // points nothing is drawn.
            var count = Math.min(xs.Count, ys.Count);
            if (count > 1)
            {
                // A path whose first and last points are exactly equal is treated as closed, e.g.
                // (0,0),(5,0),(0,0) becomes a polygon and (0,0),(5,0),(5,5) stays a polyline.
                if (
                    xs.get(0) == xs.get(count - 1)
                    && ys.get(0) == ys.get(count - 1)
                )
                {
                    render.drawPolygon(xs, ys, null, null);
                }
                else
                {
                    render.drawLines(xs, ys, null, null);
                }
            }
        }
        public IQueryInterface queryInterface(string name)
        {
            // Only this exact name returns the segment itself; any other name yields null.
            if (name == "_ISegmentHittestShape")
            {
                return this;
            }
            return null;
        }

        public List<List<double>> _getSegmentXs()
        {
            return _segmentXs;
        }
        public List<List<double>> _getSegmentYs()
        {
            return _segmentYs;
        }
        public double _getSegmentCount()
        {
            return Math.min(_segmentXs.Count, _segmentYs.Count);
        }

        public bool _isEmpty()
        {
            // True when every inner list in both coordinate collections is empty.
            return _segmentXs.every(a => a.Count == 0) && _segmentYs.every(a => a.Count == 0);
        }

        public double _getSegmentLength()
        {
            return Math.min(_segmentXs.Count, _segmentYs.Count);
        }

        /// <summary>
        /// Returns the index of the first segment that has any edge closer to the point than the
        /// stroke-width padding, or -1 when none does. A segment with fewer than two points has no
        /// edges and is skipped.
        /// </summary>
        public double _hittest(IPoint point)
        {
            for (var i = 0; i < _getSegmentLength(); i++)
            {
                var segmentXs = this._segmentXs.get(i);
                var segmentYs = this._segmentYs.get(i);
                for (var j = 0; j < Math.min(segmentXs.Count, segmentYs.Count) - 1; j++)
                {
                    if (_GeometricUtility._pointToLine(
                        segmentXs.get(j), segmentYs.get(j), segmentXs.get(j + 1), segmentYs.get(j + 1), point.x, point.y
                    ) < _ShapeUtil._getAppropriateHitestPaddingBy(_style.strokeWidth))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        public IPoint _getShapePoint(double index)
        {
            var points = _getPoints();
            // Out-of-range indexes, negative or past the end, return null instead of throwing.
            if (index < points.Count && 0 <= index)
            {
                return points.get(index);
            }
            return null;
        }
        public double _getPointsLength()
        {
            return _getPoints().Count;
        }
        public List<IPoint> _getPoints()
        {
            return _points;
        }

        protected List<IPoint> _createPoints(List<double> xs, List<double> ys)
        {
            var points = new List<IPoint>();
            // Pairs coordinates by position and stops at the shorter list.
            var count = Math.min(xs.Count, ys.Count);
            for (var i = 0; i < count; i++)
            {
                points.push(
                    DrawingFactory.buildPoint(xs.get(i), ys.get(i))
                );
            }
            return points;
        }
        /// <summary>
        /// Maps the three step aspects to line-type strings; any other aspect gives null.
        /// </summary>
        protected string _lineAspectToStepLineType(LineAspect lineAspect)
        {
            if (lineAspect == LineAspect.StepRight)
            {
                return "afterStep";
            }
            else if (lineAspect == LineAspect.StepCenter)
            {
                return "middleStep";
            }
            else if (lineAspect == LineAspect.StepLeft)
            {
                return "beforeStep";
            }
            return null;
        }

        protected IPoint _fromLocation(IXyLocation location)
        {
            // Returns null when the location is null or either coordinate is missing or NaN.
            if (location != null)
            {
                var x = location._getX();
                var y = location._getY();
                if (x != null && y != null)
                {
                    if (
                        !TypeScript.Functions.isNaN(x)
                        && !TypeScript.Functions.isNaN(y)
                    )
                    {
                        return DrawingFactory.buildPoint((double)x, (double)y);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first path edge within the stroke-width padding of (x,y) and decides using
        /// only that edge, so later edges are never tested.
        /// </summary>
        public virtual bool _contains(double x, double y)
        {
            var locations = _getPoints();
            for (int i = 0; i < locations.Count - 1; i++)
            {
                var padding = _ShapeUtil._getAppropriateHitestPaddingBy(_style.strokeWidth);
                if (
                    _GeometricUtility._pointToLine(
                        locations.get(i).x,
                        locations.get(i).y,
                        locations.get(i + 1).x,
                        locations.get(i + 1).y,
                        x, y
                    ) < padding
                )
                {
                    // On the first edge the dot product of (start→point) and (next→start) must be
                    // negative, so the point has to lie on the edge's side of the start. With
                    // start (0,0), next (10,0): point (5,0) gives -50 (inside), point (-1,0) gives
                    // 10 (outside).
                    if (i == 0)
                    {
                        return
                            _Vector2dFactory._buildVectorByTwoPoints(
                                locations.get(i).x, locations.get(i).y, x, y
                            )._dot(_Vector2dFactory._buildVectorByTwoPoints(
                                locations.get(i + 1).x, locations.get(i + 1).y, locations.get(i).x, locations.get(i).y
                            )) < 0;
                    }
                    else if (i == locations.Count - 2)
                    {
                        return
                            _Vector2dFactory._buildVectorByTwoPoints(
                                locations.get(i + 1).x, locations.get(i + 1).y, x, y
                            )._dot(_Vector2dFactory._buildVectorByTwoPoints(
                                locations.get(i).x, locations.get(i).y, locations.get(i + 1).x, locations.get(i + 1).y
                            )) < 0;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the locations as given, including those that were left out of the anchor lists.
        /// </summary>
        public IReadOnlyList<TLocation> _getLocations() {
            return _locations;
        }
    }
}
