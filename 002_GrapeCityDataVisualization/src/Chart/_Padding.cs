/*
 * Holds four mutable padding values, exposed both as settable properties and as getter methods
 * that return the same backing fields.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _Padding : IPadding
	{
		private double m__left;
		private double m__right;
		private double m__top;
		private double m__bottom;

		public double _left
		{
			get
			{
				return m__left;
			}
			set
			{
				m__left = value;
			}
		}

		public double _right
		{
			get
			{
				return m__right;
			}
			set
			{
				m__right = value;
			}
		}

		public double _top
		{
			get
			{
				return m__top;
			}
			set
			{
				m__top = value;
			}
		}

		public double _bottom
		{
			get
			{
				return m__bottom;
			}
			set
			{
				m__bottom = value;
			}
		}

		/// <summary>
		/// Arguments come in left, top, right, bottom order. No check is made, so negative or NaN
		/// values are stored as given.
		/// </summary>
		public _Padding(double left, double top, double right, double bottom)
		{
			_left = left;
			_right = right;
			_top = top;
			_bottom = bottom;
		}

		public double _getLeft()
		{
			return _left;
		}

		public double _getTop()
		{
			return _top;
		}

		public double _getRight()
		{
			return _right;
		}

		public double _getBottom()
		{
			return _bottom;
		}
	}
}
