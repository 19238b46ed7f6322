/*
 * Holds plain data for data labels: _XyLocation keeps an optional x and y returned as given, and
 * _DataLabelContent keeps a label's text lines with the point they describe, joining the lines
 * into one text on request.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;

	/**
	 * @internal
	 */
	public class _XyLocation : IXyLocation
	{
		private readonly double? x;
		private readonly double? y;

		public _XyLocation(double? x, double? y)
		{
			this.x = x;
			this.y = y;
		}

		public double? _getX()
		{
			return this.x;
		}

		public double? _getY()
		{
			return this.y;
		}
	}

	/**
	 * @internal
	 */
	public class _DataLabelContent : IDataLabelContent
	{
		private readonly List<string>? lines;
		private readonly IPointView? point;

		public _DataLabelContent(List<string>? lines, IPointView? point)
		{
			this.lines = lines;
			this.point = point;
		}

		public string? text
		{
			get
			{
				// Null when no line list was given.
				return this.lines?.join();
			}
		}

		public IPointView? _point()
		{
			return this.point;
		}
	}
}
