/*
 * Holds the start and end points of a line annotation and supports copying, comparing and
 * interpolating them. Either point may be null, as after construction or init. assign copies
 * cloned points from another line info, and clone builds a fresh instance and assigns into it.
 * lerp replaces both points with values interpolated between two other infos. _updateLocation
 * stores the given points directly.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineTransformInfo : ILineTransformInfo
    {
        protected IPoint _start = null;

        protected IPoint _end = null;

        public _LineTransformInfo()
        {
            this._start = null;
            this._end = null;
        }

        /// <summary>
        /// Resets both points to null, the same state the constructor leaves.
        /// </summary>
        public void init()
        {
            this._start = null;
            this._end = null;
        }

        /// <summary>
        /// Only non-null points from the source are copied, each as a clone. A null point in the
        /// source leaves this instance's current point unchanged rather than clearing it.
        /// </summary>
        public void assign(ITransformInfo info)
        {
            ILineTransformInfo lineInfo = info as ILineTransformInfo;
            if ((lineInfo._getStart() != null))
                this._start = lineInfo._getStart().clone();

            if ((lineInfo._getEnd() != null))
                this._end = lineInfo._getEnd().clone();
        }

        /// <summary>
        /// Each point is interpolated coordinate by coordinate at fraction t between the two infos'
        /// matching points. Both infos need non-null start and end points, because lerpPoint reads
        /// their x and y.
        /// </summary>
        public void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            ILineTransformInfo endInfo = default(ILineTransformInfo);
            ILineTransformInfo startInfo = start as ILineTransformInfo;
            endInfo = end as ILineTransformInfo;
            this._start = this.lerpPoint(startInfo._getStart(), endInfo._getStart(), t);
            this._end = this.lerpPoint(startInfo._getEnd(), endInfo._getEnd(), t);
        }

        private IPoint lerpPoint(IPoint from, IPoint to, double t)
        {
            return DrawingFactory.buildPoint(InterpolationHelper.InterpolateValue(from.x, to.x, t), InterpolationHelper.InterpolateValue(from.y, to.y, t));
        }

        /// <summary>
        /// Returns true only for another _LineTransformInfo whose starts match and whose ends
        /// match. A pair matches when both points are null, or both are non-null and equal by
        /// equalsWith; one null and one non-null point gives false. The four branches cover the
        /// four null/non-null combinations.
        /// </summary>
        public bool equalsWith(ITransformInfo other)
        {
            if ((other is _LineTransformInfo))
            {
                if ((((this._start == null)
                                && ((other as _LineTransformInfo)._getStart() == null))
                            && ((this._end == null)
                                && ((other as _LineTransformInfo)._getEnd() == null))))
                    return true;

                if ((((this._end == null)
                                && ((other as _LineTransformInfo)._getEnd() == null))
                            && ((this._start != null)
                                && ((other as _LineTransformInfo)._getStart() != null)
                                && this._start.equalsWith((other as _LineTransformInfo)._getStart()))))
                    return true;

                if ((((this._start == null)
                                && ((other as _LineTransformInfo)._getStart() == null))
                            && ((this._end != null)
                                && ((other as _LineTransformInfo)._getEnd() != null)
                                && this._end.equalsWith((other as _LineTransformInfo)._getEnd()))))
                    return true;

                if ((((this._start != null)
                                && ((other as _LineTransformInfo)._getStart() != null)
                                && this._start.equalsWith((other as _LineTransformInfo)._getStart()))
                            && ((this._end != null)
                                && ((other as _LineTransformInfo)._getEnd() != null)
                                && this._end.equalsWith((other as _LineTransformInfo)._getEnd()))))
                    return true;
            }

            return false;
        }

        public IPoint _getStart()
        {
            return this._start;
        }

        public IPoint _getEnd()
        {
            return this._end;
        }

        /// <summary>
        /// Stores the given point objects without cloning, unlike assign.
        /// </summary>
        public void _updateLocation(IPoint start, IPoint end)
        {
            this._start = start;
            this._end = end;
        }

        public ITransformInfo clone()
        {
            // The new instance starts with null points, so assign fills both from this one, and a
            // null point here stays null in the copy.
            _LineTransformInfo copy = new _LineTransformInfo();
            copy.assign(this);
            return copy;
        }
    }
}
