/*
 * A mutable holder for six numeric label-layout settings. Each property reads and writes its
 * backing field directly, with no validation, defaulting or change notification, so whoever sets
 * the values must keep any range rules. All six read 0.0 until they are assigned.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LabelLayoutInfo
	{
		private double _angleStep;

		private double _pushAngleStep;

		private double _angleRange;

		private double _radiusStep;

		private double _pointNormalizeUnit;

		private double _horizontalLineWidth;

		public double angleStep
		{
			get
			{
				return _angleStep;
			}
			set
			{
				_angleStep = value;
			}
		}

		public double pushAngleStep
		{
			get
			{
				return _pushAngleStep;
			}
			set
			{
				_pushAngleStep = value;
			}
		}

		public double angleRange
		{
			get
			{
				return _angleRange;
			}
			set
			{
				_angleRange = value;
			}
		}

		public double radiusStep
		{
			get
			{
				return _radiusStep;
			}
			set
			{
				_radiusStep = value;
			}
		}

		public double pointNormalizeUnit
		{
			get
			{
				return _pointNormalizeUnit;
			}
			set
			{
				_pointNormalizeUnit = value;
			}
		}

		public double horizontalLineWidth
		{
			get
			{
				return _horizontalLineWidth;
			}
			set
			{
				_horizontalLineWidth = value;
			}
		}
	}
}
