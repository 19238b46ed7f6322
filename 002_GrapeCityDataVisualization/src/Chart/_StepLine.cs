/*
 * Turns paired x and y value lists into a stepped polyline. The constructor stores the inputs and
 * calls _init, which picks a step shape from _type and _swapAxes and builds one small point list
 * for each pair of neighbouring points. Each of these pieces goes through _appendSegment, which
 * keeps it in the segment lists and also joins it onto the single combined line exposed as _xs and
 * _ys. Inputs shorter than the ds.d(24) threshold are not stepped; they serve as one segment and
 * as the combined line directly.
 */
using ds = dp;
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class _StepLine : IStepLine, IPolyline, ISegmentedLine
    {
        /// <summary>
        /// When true, the meanings of "left" and "right" are exchanged, and "middle" splits the y
        /// span instead of the x span.
        /// </summary>
        protected readonly bool _swapAxes;
        /// <summary>
        /// Combined polyline. For short input it becomes the origin list itself, so a change to one
        /// shows in the other.
        /// </summary>
        protected List<double> _finalXs;
        protected List<double> _finalYs;
        /// <summary>
        /// Parallel to _segmentYs: entry k of each list holds the coordinates of the same segment.
        /// </summary>
        protected List<List<double>> _segmentXs;
        protected List<List<double>> _segmentYs;
        public _StepLine(List<double> originXs, List<double> originYs, string type, bool swapAxes)
        {
            this._originXs = originXs;
            this._originYs = originYs;
            this._type = type;
            this._finalXs = new List<double>();
            this._finalYs = new List<double>();
            this._segmentXs = new List<List<double>>();
            this._segmentYs = new List<List<double>>();
            this._swapAxes = swapAxes;
            // _init must run after the lists above exist, because it appends to them.
            this._init();
        }
        public List<double> _originXs { get; private set; }
        public List<double> _originYs { get; private set; }
        public string _type { get; private set; }
        public List<double> _xs => this._finalXs;
        public List<double> _ys => this._finalYs;
        public List<List<double>> _getSegmentXs()
        {
            return this._segmentXs;
        }
        public List<List<double>> _getSegmentYs()
        {
            return this._segmentYs;
        }
        public double _getSegmentCount()
        {
            // Takes the smaller count in case the two lists differ in length, and returns it as a
            // double.
            return Math.Min(this._segmentXs.Count, this._segmentYs.Count);
        }
        public bool _isEmpty()
        {
            // Also true when no segment was added, because TrueForAll on an empty list yields
            // true; this happens when _type matches no branch.
            return this._segmentXs.TrueForAll(_ => _.Count == 0)
                && this._segmentYs.TrueForAll(_ => _.Count == 0);
        }
        protected virtual void _init()
        {
            // Values in the longer origin list beyond this count are ignored.
            double num = Math.Min(this._originXs.Count, this._originYs.Count);
            if (num < ds.d(24))
            {
                this._segmentXs.Add(this._originXs);
                this._segmentYs.Add(this._originYs);
                this._finalXs = this._originXs;
                this._finalYs = this._originYs;
                return;
            }
            // Horizontal step first: y stays at the current value while x moves to the point at i
            // + ds.a(1), then y jumps. For example, (0,5) followed by (1,8) gives (0,5), (1,5),
            // (1,8).
            if ((this._swapAxes && this._type == "left") || (!this._swapAxes && this._type == "right"))
            {
                for (int i = ds.a(0); i < num - ds.d(1); i += ds.a(1))
                {
                    var List0 = new List<double>();
                    List0.Add(this._originXs[i]);
                    List0.Add(this._originXs[i + ds.a(1)]);
                    List0.Add(this._originXs[i + ds.a(1)]);
                    var List1 = new List<double>();
                    List1.Add(this._originYs[i]);
                    List1.Add(this._originYs[i]);
                    List1.Add(this._originYs[i + ds.a(1)]);
                    this._appendSegment(i, List0, List1);
                }
                return;
            }
            // Vertical step first: x stays put while y moves to the following value, then x moves.
            // For example, (0,5) followed by (1,8) gives (0,5), (0,8), (1,8).
            if ((this._swapAxes && this._type == "right") || (!this._swapAxes && this._type == "left"))
            {
                for (int i = ds.a(0); i < num - ds.d(1); i += ds.a(1))
                {
                    var List0 = new List<double>();
                    List0.Add(this._originXs[i]);
                    List0.Add(this._originXs[i]);
                    List0.Add(this._originXs[i + ds.a(1)]);
                    var List1 = new List<double>();
                    List1.Add(this._originYs[i]);
                    List1.Add(this._originYs[i + ds.a(1)]);
                    List1.Add(this._originYs[i + ds.a(1)]);
                    this._appendSegment(i, List0, List1);
                }
                return;
            }
            if (this._swapAxes && this._type == "middle")
            {
                for (int i = ds.a(0); i < num - ds.d(1); i += ds.a(1))
                {
                    // Point along the y span found by dividing by ds.d(24). The path rises to it,
                    // crosses to the following x and then finishes the rise.
                    double middle = this._originYs[i] + (this._originYs[i + ds.a(1)] - this._originYs[i]) / ds.d(24);
                    var list = new List<double>();
                    var list2 = new List<double>();
                    list.Add(this._originXs[i]);
                    list.Add(this._originXs[i]);
                    list.Add(this._originXs[i + ds.a(1)]);
                    list.Add(this._originXs[i + ds.a(1)]);
                    list2.Add(this._originYs[i]);
                    list2.Add(middle);
                    list2.Add(middle);
                    list2.Add(this._originYs[i + ds.a(1)]);
                    this._appendSegment(i, list, list2);
                }
                return;
            }
            if (!this._swapAxes && this._type == "middle")
            {
                for (int i = ds.a(0); i < num - ds.d(1); i += ds.a(1))
                {
                    // Mirror of the branch above: the path moves along x to this point at the
                    // current y, steps to the following y and then finishes along x.
                    double middle = this._originXs[i] + (this._originXs[i + ds.a(1)] - this._originXs[i]) / ds.d(24);
                    var list = new List<double>();
                    var list2 = new List<double>();
                    list.Add(this._originXs[i]);
                    list.Add(middle);
                    list.Add(middle);
                    list.Add(this._originXs[i + ds.a(1)]);
                    list2.Add(this._originYs[i]);
                    list2.Add(this._originYs[i]);
                    list2.Add(this._originYs[i + ds.a(1)]);
                    list2.Add(this._originYs[i + ds.a(1)]);
                    this._appendSegment(i, list, list2);
                }
            }
        }
        /// <summary>
        /// Every segment is kept whole in the segment lists. In the combined line, each segment
        /// other than the one at index zero drops its leading points through Skip(ds.a(1)), because
        /// each segment begins at the point where the previous one ended.
        /// </summary>
        private void _appendSegment(int index, List<double> xs, List<double> ys)
        {
            this._segmentXs.Add(xs);
            this._segmentYs.Add(ys);
            if (index == 0)
            {
                this._finalXs.AddRange(xs.ToArray());
                this._finalYs.AddRange(ys.ToArray());
            }
            else
            {
                this._finalXs.AddRange(xs.Skip(ds.a(1)).ToArray());
                this._finalYs.AddRange(ys.Skip(ds.a(1)).ToArray());
            }
        }
    }
}
