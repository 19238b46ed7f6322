/*
 * Holds a pair of x and y number lists behind the IVertexes interface. The constructor is
 * protected, so the static _pack factory is the public way to build one. The stored lists, and the
 * lists returned by _xs and _ys, are each passed through ArrayExtension.slice.
 */
using System.Collections.Generic;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public class Vertexes : IVertexes, IQueryInterface
    {
        /// <summary>
        /// Returns null when either list is null. The two lists are not checked for equal length.
        /// </summary>
        public static IVertexes _pack(List<double> xs, List<double> ys)
        {
            if (xs != null && ys != null)
            {
                return new Vertexes(xs, ys);
            }
            return null;
        }
        private readonly List<double> _xs1;
        private readonly List<double> _ys1;
        protected Vertexes(List<double> xs, List<double> ys)
        {
            this._xs1 = TypeScript.ArrayExtension.slice(xs);
            this._ys1 = TypeScript.ArrayExtension.slice(ys);
        }
        public List<double> _xs()
        {
            return TypeScript.ArrayExtension.slice(_xs1);
        }
        public List<double> _ys()
        {
            return TypeScript.ArrayExtension.slice(_ys1);
        }
        /// <summary>
        /// Returns null for every name, so no further interface can be reached through this object.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
