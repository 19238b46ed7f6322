/*
 * Plain holder for x values, y values, point views and an index list. Each is exposed through a
 * get/set property with no checks or copying, so a setter stores the caller's own list, and null
 * is accepted.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
	public class _XyPoints : IXyPoints
	{
		public List<double?> xs
		{
			get
			{
				return this._xs;
			}
			set
			{
				this._xs = value;
			}
		}

		public List<double?> ys
		{
			get
			{
				return this._ys;
			}
			set
			{
				this._ys = value;
			}
		}

		public List<ICartesianPointView> points
		{
			get
			{
				return this._points;
			}
			set
			{
				this._points = value;
			}
		}

		public List<double> index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		private List<double?> _xs;

		private List<double?> _ys;

		private List<ICartesianPointView> _points;

		private List<double> _index;
	}
}
