/*
 * Keeps an area group's baseline as two polylines sorted by x, one read as data points and one as
 * values, each starting as a flat segment from x 0 to x 1 at the base value. Each merge call
 * splices a new ordered run of points into one polyline: baseline points left of the run are kept,
 * points under the run are dropped, and the old line is interpolated where the run begins and
 * ends, so later queries see the run's outline as the new floor. The query methods walk the same
 * polylines and clip them to a start/end range, interpolating the cut points, and the location
 * query also maps each point through the owner view. Duplicate x values mark vertical steps, and
 * the walks pick which duplicate to keep at each cut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Both polylines must stay in ascending x order; every walk below compares each point only
    /// with its neighbours and never reorders points, so an unsorted list gives wrong cuts.
    /// </summary>
    public class _BaseLine : IBaseLine
    {
        /// <summary>
        /// View used only by getLocation to turn baseline values into axis positions.
        /// </summary>
        private readonly IAreaCartesianGroupView _owner;
        /// <summary>
        /// Polyline read by _getDataPointsOnBaseLine and replaced as a whole by
        /// _mergeBaseLinePoints.
        /// </summary>
        private List<IPoint> _dataPoints;
        /// <summary>
        /// Polyline read by _getLocationsOnBaseLine and replaced as a whole by
        /// _mergeDataValuesToBaseLine; merges into one list never touch the other.
        /// </summary>
        private List<IPoint> _valuePoints;
        /// <summary>
        /// all the information relevant to the base line
        /// </summary>
        public _BaseLine(IAreaCartesianGroupView owner, double baseValue)
        {
            _owner = owner;
            //1. base is base value.
            {
                // Two points at x 0 and 1 give the walks neighbours to interpolate from; with base
                // value 5, a first query over 0.25..0.5 returns (0.25,5) and (0.5,5), both
                // interpolated.
                this._valuePoints = new List<IPoint>() 
                {
                    DrawingFactory.buildPoint(0, baseValue),
                    DrawingFactory.buildPoint(1, baseValue)
                };
            }

            //2. the data points belongs to baseline.
            _dataPoints = new List<IPoint>()
            {
                DrawingFactory.buildPoint(0, baseValue),
                DrawingFactory.buildPoint(1, baseValue)
            };
        }

        /// <summary>
        /// Returns clones of _dataPoints clipped to start..end, adding interpolated points at start
        /// and end where no stored point sits. Points left of start are skipped, and result5 stops
        /// the walk once the end cut is written. If no point lies at or beyond start, or all points
        /// lie beyond end, the result is empty.
        /// </summary>
        public List<IPoint> _getDataPointsOnBaseLine(double start, double end)
        {
            var result = new List<IPoint>();

            var result5 = false;
            for (var d = 0; d < this._dataPoints.Count; d++)
            {
                var value4 = this._dataPoints[d];
                // Only points at or right of start are looked at, and only until the range is
                // closed.
                if (!result5 && !(value4.x < start))
                {
                    // At a vertical step on start, only the last point with that x is taken,
                    // giving the height just right of start, because a point is added only when
                    // the next point lies past start or there is none.
                    if (value4.x == start)
                    {
                        IPoint value6 = null;
                        if (d < this._dataPoints.Count - 1)
                        {
                            value6 = this._dataPoints[d + 1];
                        }
                        if (value6 == null || value6.x > start)
                        {
                            result.push(value4.clone());
                        }
                    }
                    else if (start < value4.x && value4.x < end)
                    {
                        // An empty result means this is the first point inside the range and none
                        // sat on start, so the left cut is interpolated from the previous point:
                        // with previous (0,0), current (2,4) and start 1 it adds (1, 4/2*1+0) =
                        // (1,2). With no earlier point, the clipped line begins at this point.
                        if (result.Count <= 0)
                        {
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = this._dataPoints[d - 1];
                            }

                            if (value6 != null && value6.x < start)
                            {
                                result.push(DrawingFactory.buildPoint(start, (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y));
                            }
                            else
                            {
                                if (_dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }

                        result.push(value4.clone());
                    }
                    else if (value4.x == end)
                    {
                        // Same left cut as above, for a first point inside the range that sits
                        // exactly on end.
                        if (result.Count <= 0)
                        {
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = this._dataPoints[d - 1];
                            }

                            if (value6 != null && value6.x < start)
                            {
                                result.push(DrawingFactory.buildPoint(start, (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y));
                            }
                            else
                            {
                                if (_dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }

                        // At a vertical step on end, only the first point with that x is taken,
                        // the height just left of end, since its predecessor lies before end; the
                        // break then ends the walk.
                        IPoint value = null;
                        if (d > 0)
                        {
                            value = this._dataPoints[d - 1];
                        }
                        if (value == null || value.x < end)
                        {
                            result.push(value4.clone());
                            break;
                        }
                    }
                    else if (end < value4.x)
                    {
                        //last one
                        if (result.Count <= 0)
                        {
                            // This point lies past end, so the range closes between it and its
                            // predecessor; if nothing was collected yet, the whole range lies
                            // inside this one segment and both cuts come from the same pair.
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = this._dataPoints[d - 1];
                            }

                            if (value6 != null && value6.x < start)
                            {
                                result.push(DrawingFactory.buildPoint(start, (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y));
                            }
                            else
                            {
                                if (_dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }


                        IPoint value = null;
                        if (d > 0)
                        {
                            value = this._dataPoints[d - 1];
                        }

                        // Interpolates the right cut: previous (2,4), current (4,0) and end 3 give
                        // (3, -4/2*1+4) = (3,2). Setting result5 keeps every later point out.
                        if (value != null && value.x < end)
                        {
                            result.push(DrawingFactory.buildPoint(end, (value4.y - value.y) / (value4.x - value.x) * (end - value.x) + value.y));
                            result5 = true;
                        }
                        else
                        {
                            if (_dataPoints.Count <= 0)
                            {
                                throw new AssertError(ErrorCode.CHART_0041);
                            }
                        }
                    }
                }
            }


            return result;
        }



        /// <summary>
        /// Same clipping walk as _getDataPointsOnBaseLine, but over _valuePoints, and each kept or
        /// interpolated point is passed through getLocation. Points the owner cannot map are
        /// dropped, so the list can be shorter than the clipped polyline. At end it sets result5
        /// instead of breaking, which likewise keeps later points out.
        /// </summary>
        public List<IXyLocation> _getLocationsOnBaseLine(double start, double end)
        {
            var dataPoints = this._valuePoints;

            var result = new List<IXyLocation>();


            var result5 = false;
            for (var d = 0; d < dataPoints.Count; d++)
            {
                var value4 = dataPoints[d];

                if (!result5 && !(value4.x < start))
                {
                    if (value4.x == start)
                    {

                        IPoint value6 = null;
                        if (d < dataPoints.Count - 1)
                        {
                            value6 = dataPoints[d + 1];
                        }

                        // Takes the last of several points on start, as in the data walk.
                        if (value6 == null || value6.x > start)
                        {
                            IXyLocation value8 = this.getLocation(value4.x, value4.y, this._owner);
                            if (value8 != null)
                            {
                                result.push(value8);
                            }
                        }
                    }
                    else if (start < value4.x && value4.x < end)
                    {
                        if (result.Count <= 0)
                        {
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = dataPoints[d - 1];
                            }

                            if (value6 != null && value6.x < start)
                            {
                                // The cut is interpolated in value space and only then mapped, so
                                // it lies on the straight segment between the two stored values.
                                var value11 = (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y;
                                IXyLocation value8 = this.getLocation(start, value11, this._owner);
                                if (value8 != null)
                                {
                                    result.push(value8);
                                }
                            }
                            else
                            {
                                if (dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }

                        // The in-range point itself is mapped and added after any left cut,
                        // keeping x order.
                        IXyLocation value12 = this.getLocation(value4.x, value4.y, this._owner);
                        if (value12 != null)
                        {
                            result.push(value12);
                        }
                    }
                    else if (value4.x == end)
                    {
                        if (result.Count <= 0)
                        {
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = dataPoints[d - 1];
                            }
                            if (value6 != null && value6.x < start)
                            {
                                var value11 = (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y;
                                IXyLocation value8 = this.getLocation(start, value11, this._owner);
                                if (value8 != null)
                                {
                                    result.push(value8);
                                }
                            }
                            else
                            {
                                if (dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }


                        IPoint value13 = null;
                        if (d > 0)
                        {
                            value13 = dataPoints[d - 1];
                        }
                        // First duplicate on end wins; result5 then closes the range so later
                        // points are ignored.
                        if (value13 == null || value13.x < end)
                        {
                            IXyLocation value8 = this.getLocation(value4.x, value4.y, this._owner);
                            if (value8 != null)
                            {
                                result.push(value8);
                            }
                            result5 = true;
                        }
                    }
                    else if (end < value4.x)
                    {
                        if (result.Count <= 0)
                        {
                            IPoint value6 = null;
                            if (d > 0)
                            {
                                value6 = dataPoints[d - 1];
                            }
                            if (value6 != null && value6.x < start)
                            {
                                var value11 = (value4.y - value6.y) / (value4.x - value6.x) * (start - value6.x) + value6.y;
                                IXyLocation value8 = this.getLocation(start, value11, this._owner);
                                if (value8 != null)
                                {
                                    result.push(value8);
                                }
                            }
                            else
                            {
                                if (dataPoints.Count <= 0)
                                {
                                    throw new AssertError(ErrorCode.CHART_0041);
                                }
                            }
                        }


                        IPoint value13 = null;
                        if (d > 0)
                        {
                            value13 = dataPoints[d - 1];
                        }

                        if (value13 != null && value13.x < end)
                        {
                            // Right cut at end, same formula as in the data walk, mapped before it
                            // is added; result5 closes the range.
                            var value16 = (value4.y - value13.y) / (value4.x - value13.x) * (end - value13.x) + value13.y;
                            IXyLocation value8 = this.getLocation(end, value16, this._owner);
                            if (value8 != null)
                            {
                                result.push(value8);
                            }
                            result5 = true;
                        }
                        else
                        {
                            if (dataPoints.Count <= 0)
                            {
                                throw new AssertError(ErrorCode.CHART_0041);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splices points, which must be in ascending x order, into _dataPoints and replaces the
        /// list with the result. Baseline points left of the first incoming x and right of the last
        /// are cloned through, those in between are dropped, and the old line is interpolated at
        /// both ends of the run. Empty input leaves the baseline as is.
        /// </summary>
        public void _mergeBaseLinePoints(List<IPoint> points)
        {
            if (points.Count <= 0)
            {
                return;
            }
            // value22 and value24 are the run's first and last points; value23 records that the
            // run was inserted and result9 that its right-hand anchor was handled.
            var value22 = points[0];
            var value23 = false;
            var baseLinePoints = this._dataPoints;
            var result8 = new List<IPoint>();
            var result9 = false;
            var value24 = points[points.Count - 1];

            for (var d = 0; d < baseLinePoints.Count; d++)
            {
                var value25 = baseLinePoints[d];

                /*做了3件事情：1.把跟点集2合并进来；2.其中，把插入的锚点放在到正确的位置，2.把跟点集2重叠的部分剔除出去*/
                if (value25.x < value22.x)
                {
                    //1. 如果点集1x 小于 点集2x值，则推入
                    result8.push(value25.clone());
                }
                else if (value25.x == value22.x)
                {
                    // A baseline point sharing the run's first x is kept only if its height
                    // differs, leaving a vertical step up to the run; the run is then appended
                    // once, and later baseline points at that x are skipped.
                    if (!value23)
                    {
                        if (value25.y != value22.y)
                        {
                            result8.push(value25.clone());
                        }

                        result8.push(points.toArray());
                        value23 = true;
                    }
                    //else.  Ignore the data points that are inside of another group
                }
                else if (!value23 && value22.x < value25.x)
                {
                    // The baseline skipped past the run's first x, so the old line is interpolated
                    // there from the previous baseline point before the run is appended; with no
                    // baseline point to its left, the run goes in without a left anchor.
                    IPoint value26 = null;
                    if (d > 0)
                    {
                        value26 = baseLinePoints[d - 1];
                    }
                    if (value26 != null && value26.x < value22.x)
                    {
                        // Example: baseline (0,0),(1,0) and run (0.25,5),(0.5,5) add (0.25,0)
                        // here, then the run, and later (0.5,0) and (1,0), giving a step-shaped
                        // floor of six points.
                        result8.push(DrawingFactory.buildPoint(value22.x, (value25.y - value26.y) / (value25.x - value26.x) * (value22.x - value26.x) + value26.y));
                    }

                    result8.push(points.toArray());
                    value23 = true;
                }

                // Runs in the same pass as the insertion, so the point that triggered it can also
                // close the run. A baseline point on the run's last x is kept only if its height
                // differs, and only at the last of several points with that x; if it is the final
                // baseline point nothing is added.
                if (value23 && value25.x == value24.x)
                {
                    if (!result9)
                    {
                        IPoint value26 = null;
                        if (d < baseLinePoints.Count - 1)
                        {
                            value26 = baseLinePoints[d + 1];
                        }
                        if (value26 != null && value26.x != value24.x)
                        {
                            if (value25.y != value24.y)
                            {
                                result8.push(value25.clone());
                            }
                            result9 = true;
                        }
                    }
                }
                else if (value23 && value24.x < value25.x)
                {
                    // First baseline point past the run: the old line is interpolated at the run's
                    // last x from its predecessor, unless the predecessor already lies at or
                    // beyond that x, and the anchor is marked done.
                    if (!result9)
                    {
                        IPoint value26 = null;
                        if (d > 0)
                        {
                            value26 = baseLinePoints[d - 1];
                        }
                        if (value26 != null && value26.x < value24.x)
                        {
                            result8.push(DrawingFactory.buildPoint(value24.x, (value25.y - value26.y) / (value25.x - value26.x) * (value24.x - value26.x) + value26.y));
                        }
                        result9 = true;
                    }

                    // Every baseline point right of the run is kept, whether or not an anchor was
                    // added.
                    result8.push(value25.clone());
                }
            }
            // If every baseline point lies left of the run's first x, value23 never becomes true
            // and the run is not added; the list then holds only clones of the old points.
            this._dataPoints = result8;

        }

        /// <summary>
        /// Same merge as _mergeBaseLinePoints, but it takes separate x and y value lists and works
        /// on _valuePoints. Only the first Math.min(xCount, yCount) pairs are used, and a result of
        /// zero or less leaves the baseline unchanged.
        /// </summary>
        public void _mergeDataValuesToBaseLine(System.Collections.Generic.List<double> xDataValues, System.Collections.Generic.List<double> yDataValues)
        {

            var value = GrapeCity.DataVisualization.TypeScript.Math.min(xDataValues.Count, yDataValues.Count);
            if (value <= 0)
            {
                return;
            }

            var value3 = this._valuePoints;
            var result = new List<IPoint>();
            var value4 = false;
            IPoint value8 = null;
            // The run's first and last points come from separate x and y lists; the last index is
            // value - 1, so with 3 x values and 2 y values the run ends at the second pair.
            var value8X = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(xDataValues, 0);
            var value8Y = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(yDataValues, 0);                

            var value19 = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(xDataValues, value - 1);
            var value19Y= GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(yDataValues, value - 1);
            var result13 = false;
            for (var value17 = 0; value17 < value3.Count; value17++)
            {
                var value18 = value3[value17];

                if (value18.x < value8X)
                {

                    result.push(value18.clone());
                }
                else if (value18.x == value8X)
                {
                    if (!value4)
                    {
                        if (value18.y != value8Y)
                        {
                            result.push(value18.clone());
                        }
                       
                        // pushDataValues appends the run as new points, bounded by the shorter
                        // list in the same way.
                        this.pushDataValues(result, xDataValues, yDataValues);
                        value4 = true;
                    }
                }
                else if (!value4 && value8X < value18.x)
                {
                    value8 = null;
                    if (value17 > 0)
                    {
                        value8 = value3[value17 - 1];
                    }
                    // Left anchor interpolated on the old line at the run's first x, as in
                    // _mergeBaseLinePoints.
                    if (value8 != null && value8.x < value8X)
                    {
                        result.push(DrawingFactory.buildPoint(value8X, (value18.y - value8.y) / (value18.x - value8.x) * (value8X - value8.x) + value8.y));
                    }

                    this.pushDataValues(result, xDataValues, yDataValues);
                    value4 = true;
                }

                // Right-end handling matches _mergeBaseLinePoints: keep a differing point at the
                // last duplicate of the run's last x, or interpolate before the first point past
                // it.
                if (value4 && value18.x == value19)
                {
                    if (!result13)
                    {
                        IPoint value20 = null;
                        if (value17 < value3.Count - 1)
                        {
                            value20 = value3[value17 + 1];
                        }
                        if (value20 != null && value20.x != value19)
                        {
                            if (value18.y != value19Y)
                            {
                                result.push(value18.clone());
                            }
                            result13 = true;
                        }
                    }
                }
                else if (value4 && value19 < value18.x)
                {
                    if (!result13)
                    {
                        IPoint value20 = null;
                        if (value17 > 0)
                        {
                            value20 = value3[value17 - 1];
                        }
                        if (value20 != null && value20.x < value19)
                        {
                            result.push(DrawingFactory.buildPoint(value19, (value18.y - value20.y) / (value18.x - value20.x) * (value19 - value20.x) + value20.y));
                        }
                        result13 = true;
                    }

                    result.push(value18.clone());
                }
            }

            // The merged list replaces _valuePoints; _dataPoints is left as it was.
            this._valuePoints = result;
        }

        /// <summary>
        /// Appends one point per (x, y) pair by index, stopping at the shorter list, so extra
        /// values in the longer list are ignored.
        /// </summary>
        private void pushDataValues(List<IPoint> points, List<double> xValues, List<double> yValues)
        {

            var value = GrapeCity.DataVisualization.TypeScript.Math.min(xValues.Count, yValues.Count);
            int d = 0;
            while (d < value)
            {
                points.push(DrawingFactory.buildPoint(xValues[d], yValues[d]));
                d += 1;
            }
        }

        /// <summary>
        /// Converts a value-space pair through owner._getDataPointAxisValue; a null answer gives
        /// null, which the location walk treats as a point to skip.
        /// </summary>
        private IXyLocation getLocation(double x, double y, IAreaCartesianGroupView owner)
        {
            IPoint value = owner._getDataPointAxisValue(x, y);
            if (value != null)
            {
                return new _XyLocation(value.x, value.y);
            }

            return null;
        }
    }
}
