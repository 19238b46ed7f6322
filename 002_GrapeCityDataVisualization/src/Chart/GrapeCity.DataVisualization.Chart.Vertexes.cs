/*
 * An immutable pair of x and y value lists that exposes no further interfaces through
 * queryInterface.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _Vertexes : IVertexes, IQueryInterface {
        readonly List<double> _xValues;
        readonly List<double> _yValues;

        /// <summary>
        /// Returns null if either list is null; the two lengths are not compared.
        /// </summary>
        public static IVertexes _pack(List<double> xs, List<double> ys) {
            if(xs != null && ys != null) {
                return new _Vertexes(xs, ys);
            }
            return null;
        }

        protected _Vertexes(List<double> xs, List<double> ys) {
            _xValues = xs.slice();
            _yValues = ys.slice();
        }

        public List<double> _xs() {
            return _xValues.slice();
        }

        public List<double> _ys() {
            return _yValues.slice();
        }

        /// <summary>
        /// Always null, whatever name is asked for.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            return null;
        }
    }
}
