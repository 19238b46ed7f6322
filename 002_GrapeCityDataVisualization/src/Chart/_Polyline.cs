/*
 * Holds a polyline as two parallel lists of x and y coordinates. It keeps the lists given to the
 * constructor by reference, with no copying, checks or sampling.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Polyline : IPolyline
    {
        private List<double> xValues;

        private List<double> yValues;

        /// <summary>
        /// Later changes a caller makes to these lists show up in the polyline.
        /// </summary>
        public _Polyline(List<double> xs, List<double> ys)
        {
            this._xs = xs;

            this._ys = ys;
        }

        public List<double> _xs
        {
            get
            {
                return this.xValues;
            }

            private set
            {
                this.xValues = value;
            }
        }

        public List<double> _ys
        {
            get
            {
                return this.yValues;
            }

            private set
            {
                this.yValues = value;
            }
        }
    }
}
