/*
 * Pair of vertex coordinate lists. _pack returns null when either list is null and does not check
 * that the two lengths match. The constructor and both accessors pass the lists through
 * ArrayExtension.slice instead of storing or returning the given references. queryInterface
 * answers null for every name.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _Vertexes : IVertexes
	{
		private readonly List<double> _pointsX;
		private readonly List<double> _pointsY;

		public static IVertexes? _pack(List<double> xs, List<double> ys)
		{
			if (xs != null)
			{
				if (ys != null)
				{
					return new _Vertexes(xs, ys);
				}
			}
			return null;
		}

		//_Vertexes
		protected _Vertexes(List<double> xs, List<double> ys)
		{
			this._pointsX = ArrayExtension.slice(xs);
			this._pointsY = ArrayExtension.slice(ys);
		}

		public List<double> _xs()
		{
			return ArrayExtension.slice(this._pointsX);
		}
		
		public List<double> _ys()
		{
			return ArrayExtension.slice(this._pointsY);
		}

		public IQueryInterface? queryInterface(string name)
		{
			return null;
		}
	}
}
