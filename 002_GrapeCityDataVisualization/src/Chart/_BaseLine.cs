/*
 * Keeps two piecewise-linear lines in data coordinates, both starting as a flat line at the given
 * base value and spanning the full double range, and lets callers splice new point runs into them
 * and read back the part between two x values. _mergeBaseLinePoints and _getDataPointsOnBaseLine
 * work on one list (_baseDataPoints). _mergeDataValuesToBaseLine and _getLocationsOnBaseLine work
 * on the other (_dataPoints), and the read side also converts each point through the owning view.
 * A merge replaces the old line between the first and last x of the new run and adds vertical
 * steps back to the old line at both ends. Both reads interpolate linearly where the requested
 * range cuts a segment.
 */
namespace GrapeCity.DataVisualization.Chart {
    using GrapeCity.DataVisualization.TypeScript;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The forward walks in every method depend on each list being in nondecreasing x order. The
    /// constructor sets that up, and a merge keeps it only when the merged run is itself ascending
    /// in x.
    /// </summary>
    public class _BaseLine : IBaseLine {
        /// <summary>
        /// Each list starts as two sentinel points at plus and minus double.MaxValue. Any finite
        /// start or end then falls inside the line, and every walk always finds a point beyond the
        /// range. Both ends share baseValue, so interpolating on this first segment gives
        /// baseValue. The span between the ends overflows to infinity, which makes the computed
        /// slope zero, and that still matches because the two y values are equal.
        /// </summary>
        public _BaseLine(IAreaCartesianGroupView owner, double baseValue) {
            this._owner = owner;
            this._baseDataPoints = new List<IPoint>() {
                DrawingFactory.buildPoint(-double.MaxValue, baseValue),
                DrawingFactory.buildPoint(double.MaxValue, baseValue)
            };
            this._dataPoints = new List<IPoint>() {
                DrawingFactory.buildPoint(-double.MaxValue, baseValue),
                DrawingFactory.buildPoint(double.MaxValue, baseValue)
            };
        }

        /// <summary>
        /// Used only by getLocation to turn data values into axis values for
        /// _getLocationsOnBaseLine.
        /// </summary>
        private readonly IAreaCartesianGroupView _owner;

        /// <summary>
        /// Written only by _mergeBaseLinePoints, which replaces the whole list, and read by
        /// _getDataPointsOnBaseLine.
        /// </summary>
        private List<IPoint> _baseDataPoints;

        /// <summary>
        /// Written only by _mergeDataValuesToBaseLine, which replaces the whole list, and read by
        /// _getLocationsOnBaseLine.
        /// </summary>
        private List<IPoint> _dataPoints;

        /// <summary>
        /// Returns the part of _baseDataPoints from x = start to x = end as new points,
        /// interpolating where a boundary falls inside a segment. For example, with points (0,0)
        /// and (10,10), start 2 and end 6, the walk reaches (10,10) past end with nothing collected
        /// yet. It adds (2,2) from the segment before it, then (6,6), then stops.
        /// </summary>
        public List<IPoint> _getDataPointsOnBaseLine(double start, double end) {
            var points = this._baseDataPoints;
            var result = new List<IPoint>();
            bool reachedEnd = false;
            for (int index = 0; index < points.Count; index += 1) {
                IPoint current = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index);
                // Points left of start are skipped. Once the end point has been emitted, the rest
                // of the list is skipped as well.
                if (reachedEnd || current.x < start) {
                    continue;
                }

                // A point exactly at start is taken only if the next point lies to its right. In a
                // vertical step of several points at x = start, only the last one, the value after
                // the step, begins the result.
                if (current.x == start) {
                    IPoint next = null;
                    if (index < points.Count - 1) {
                        next = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index + 1);
                    }

                    if (next == null || next.x > start) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { current.clone() });
                    }
                } else if (start < current.x && current.x < end) {
                    // At the first point strictly inside the range, if the point before it lies
                    // left of start, a point is interpolated at start so the result begins exactly
                    // at the boundary. If the previous point was at start, it was already handled
                    // by the branch above.
                    if (result.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            // Linear interpolation on the segment previous to current. With
                            // previous (0,0), current (10,10) and start 2, y is 10/10 * 2 + 0 = 2.
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { DrawingFactory.buildPoint(start, (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y) });
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { current.clone() });
                } else if (current.x == end) {
                    if (result.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { DrawingFactory.buildPoint(start, (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y) });
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }

                    IPoint before = null;
                    if (index > 0) {
                        before = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                    }

                    // Unlike the start case, the first point of a vertical step at x = end is
                    // taken and the walk stops. Later points at the same x are skipped by
                    // reachedEnd.
                    if (before == null || before.x < end) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { current.clone() });
                        reachedEnd = true;
                    }
                } else if (end < current.x) {
                    if (result.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { DrawingFactory.buildPoint(start, (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y) });
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }

                    IPoint before = null;
                    if (index > 0) {
                        before = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                    }

                    // The end point is interpolated on the segment that crosses end, and
                    // reachedEnd stops further output.
                    if (before != null && before.x < end) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(result, new IPoint[] { DrawingFactory.buildPoint(end, (current.y - before.y) / (current.x - before.x) * (end - before.x) + before.y) });
                        reachedEnd = true;
                    } else if (points.Count <= 0) {
                        throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same walk and boundary rules as _getDataPointsOnBaseLine, but over _dataPoints. Each
        /// kept or interpolated point is converted to an axis location through the owner, and any
        /// point the owner cannot convert is left out. The result can therefore have fewer entries
        /// than the matching point walk would, or be empty.
        /// </summary>
        public List<IXyLocation> _getLocationsOnBaseLine(double start, double end) {
            List<IPoint> points = this._dataPoints;
            List<IXyLocation> locations = new List<IXyLocation>();
            bool reachedEnd = false;
            for (int index = 0; index < points.Count; index += 1) {
                IPoint current = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index);
                if (reachedEnd || current.x < start) {
                    continue;
                }

                if (current.x == start) {
                    IPoint next = null;
                    if (index < points.Count - 1) {
                        next = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index + 1);
                    }

                    if (next == null || next.x > start) {
                        IXyLocation location = this.getLocation(current.x, current.y, this._owner);
                        // A null location drops the point but does not change which later points
                        // are taken. The locations.Count checks below then see only the converted
                        // entries, so a dropped start location lets a later point add another
                        // interpolated start.
                        if (location != null) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { location });
                        }
                    }
                } else if (start < current.x && current.x < end) {
                    if (locations.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            // Interpolated start value on the segment that crosses start, as in
                            // _getDataPointsOnBaseLine.
                            double startY = (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y;
                            IXyLocation startLocation = this.getLocation(start, startY, this._owner);
                            if (startLocation != null) {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { startLocation });
                            }
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }

                    IXyLocation location1 = this.getLocation(current.x, current.y, this._owner);
                    if (location1 != null) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { location1 });
                    }
                } else if (current.x == end) {
                    if (locations.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            double startY = (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y;
                            IXyLocation startLocation = this.getLocation(start, startY, this._owner);
                            if (startLocation != null) {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { startLocation });
                            }
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }

                    IPoint before = null;
                    if (index > 0) {
                        before = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                    }

                    if (before == null || before.x < end) {
                        IXyLocation location2 = this.getLocation(current.x, current.y, this._owner);
                        if (location2 != null) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { location2 });
                        }

                        reachedEnd = true;
                    }
                } else if (end < current.x) {
                    if (locations.Count <= 0) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < start) {
                            double startY = (current.y - previous.y) / (current.x - previous.x) * (start - previous.x) + previous.y;
                            IXyLocation startLocation = this.getLocation(start, startY, this._owner);
                            if (startLocation != null) {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { startLocation });
                            }
                        } else if (points.Count <= 0) {
                            throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                        }
                    }

                    IPoint before = null;
                    if (index > 0) {
                        before = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                    }

                    if (before != null && before.x < end) {
                        // Interpolated end value on the segment that crosses end. reachedEnd is
                        // set even if the owner returns null for this location.
                        double endY = (current.y - before.y) / (current.x - before.x) * (end - before.x) + before.y;
                        IXyLocation endLocation = this.getLocation(end, endY, this._owner);
                        if (endLocation != null) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IXyLocation>(locations, new IXyLocation[] { endLocation });
                        }

                        reachedEnd = true;
                    } else if (points.Count <= 0) {
                        throw new AssertError(ErrorCode.Givl7ab8yntjjh5l4ujtA, new object[] { });
                    }
                }
            }

            return locations;
        }

        /// <summary>
        /// Splices points into _baseDataPoints. It keeps the old line left of the run's first x and
        /// right of its last x, and replaces everything in between with the run. The first and last
        /// entries are taken as the ends of the span being replaced. For example, on the initial
        /// flat line at 0, merging (2,5),(4,7) gives (-Max,0),(2,0),(2,5),(4,7),(4,0),(Max,0), with
        /// vertical steps joining the run to the old line.
        /// </summary>
        public void _mergeBaseLinePoints(List<IPoint> points) {
            // An empty run leaves the line unchanged.
            if (points.Count <= 0) {
                return;
            }

            var merged = new List<IPoint>();
            IPoint first = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, 0);
            IPoint last = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, points.Count - 1);
            bool inserted = false;
            bool endPending = true;
            List<IPoint> basePoints = this._baseDataPoints;
            for (int index = 0; index < basePoints.Count; index += 1) {
                IPoint current = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(basePoints, index);
                // Old points left of the run are copied.
                if (current.x < first.x) {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                } else if (current.x == first.x) {
                    if (!inserted) {
                        if (current.y != first.y) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                        }

                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray<IPoint>(points));
                        inserted = true;
                    }
                } else if (!inserted && first.x < current.x) {
                    IPoint previous = null;
                    if (index > 0) {
                        previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(basePoints, index - 1);
                    }

                    if (previous != null && previous.x < first.x) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { DrawingFactory.buildPoint(first.x, (current.y - previous.y) / (current.x - previous.x) * (first.x - previous.x) + previous.y) });
                    }

                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray<IPoint>(points));
                    inserted = true;
                }

                // After insertion, old points strictly between the run's ends produce no output,
                // so they are replaced. At exactly last.x, only the last of a run of equal-x old
                // points is used, as the top of the closing step, and only if its y differs from
                // the run's last y. If no later point exists, endPending stays set.
                if (inserted && current.x == last.x) {
                    if (endPending) {
                        IPoint next = null;
                        if (index < basePoints.Count - 1) {
                            next = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(basePoints, index + 1);
                        }

                        if (next != null && next.x != last.x) {
                            if (current.y != last.y) {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                            }

                            endPending = false;
                        }
                    }
                } else if (inserted && last.x < current.x) {
                    if (endPending) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(basePoints, index - 1);
                        }

                        if (previous != null && previous.x < last.x) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { DrawingFactory.buildPoint(last.x, (current.y - previous.y) / (current.x - previous.x) * (last.x - previous.x) + previous.y) });
                        }

                        endPending = false;
                    }

                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                }
            }

            // The new list replaces the old one rather than being edited in place, so a list
            // returned earlier is not affected.
            this._baseDataPoints = merged;
        }

        /// <summary>
        /// Same splice as _mergeBaseLinePoints, but into _dataPoints, with the run given as
        /// parallel x and y value lists. Only the first min(xCount, yCount) pairs are used, and if
        /// either list is empty nothing changes.
        /// </summary>
        public void _mergeDataValuesToBaseLine(List<double> xDataValues, List<double> yDataValues) {
            var count = GrapeCity.DataVisualization.TypeScript.Math.min(xDataValues.Count, yDataValues.Count);
            if (count <= 0) {
                return;
            }

            var merged = new List<IPoint>();
            double firstX = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(xDataValues, 0);
            double firstY = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(yDataValues, 0);
            // The run's last pair comes from index count - 1, so extra entries in the longer list
            // are ignored both here and in appendDataValues.
            double lastX = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(xDataValues, count - 1);
            double lastY = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(yDataValues, count - 1);
            bool inserted = false;
            bool endPending = true;
            List<IPoint> points = this._dataPoints;
            for (int index = 0; index < points.Count; index += 1) {
                IPoint current = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index);
                if (current.x < firstX) {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                } else if (current.x == firstX) {
                    if (!inserted) {
                        if (current.y != firstY) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                        }

                        // The run goes in as new points built from the value pairs. The
                        // surrounding old points are copied.
                        this.appendDataValues(merged, xDataValues, yDataValues);
                        inserted = true;
                    }
                } else if (!inserted && firstX < current.x) {
                    IPoint previous = null;
                    if (index > 0) {
                        previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                    }

                    if (previous != null && previous.x < firstX) {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { DrawingFactory.buildPoint(firstX, (current.y - previous.y) / (current.x - previous.x) * (firstX - previous.x) + previous.y) });
                    }

                    this.appendDataValues(merged, xDataValues, yDataValues);
                    inserted = true;
                }

                if (inserted && current.x == lastX) {
                    if (endPending) {
                        IPoint next = null;
                        if (index < points.Count - 1) {
                            next = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index + 1);
                        }

                        if (next != null && next.x != lastX) {
                            if (current.y != lastY) {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                            }

                            endPending = false;
                        }
                    }
                } else if (inserted && lastX < current.x) {
                    if (endPending) {
                        IPoint previous = null;
                        if (index > 0) {
                            previous = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<IPoint>(points, index - 1);
                        }

                        if (previous != null && previous.x < lastX) {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { DrawingFactory.buildPoint(lastX, (current.y - previous.y) / (current.x - previous.x) * (lastX - previous.x) + previous.y) });
                        }

                        endPending = false;
                    }

                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(merged, new IPoint[] { current.clone() });
                }
            }

            this._dataPoints = merged;
        }

        /// <summary>
        /// Appends one new point per index up to the shorter list's length, in list order.
        /// </summary>
        private void appendDataValues(List<IPoint> target, List<double> xValues, List<double> yValues) {
            double count = GrapeCity.DataVisualization.TypeScript.Math.min(xValues.Count, yValues.Count);
            for (int index = 0; index < count; index += 1) {
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPoint>(target, new IPoint[] { DrawingFactory.buildPoint(GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(xValues, index), GrapeCity.DataVisualization.TypeScript.ArrayExtension.get<double>(yValues, index)) });
            }
        }

        /// <summary>
        /// Asks the owner to map a data x and y to axis values and wraps them as a location. It
        /// returns null when the owner returns no point, and callers skip that case.
        /// </summary>
        private IXyLocation getLocation(double x, double y, IAreaCartesianGroupView owner) {
            IPoint point = owner._getDataPointAxisValue(x, y);
            if (point != null) {
                return new _XyLocation(point.x, point.y);
            }
            return null;
        }
    }
}
