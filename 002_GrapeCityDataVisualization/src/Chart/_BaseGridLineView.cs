/*
 * Base for a single major or minor grid line that an axis draws at a given tick. It fixes the
 * stroke width at construction from the axis's grid style option, builds its drawing style by
 * layering configuration, plot area, axis and grid options, and answers hit tests with a shape
 * supplied by the subclass.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseGridLineView : _BaseView<IAxisView>, IGridLineView, IView, IQueryInterface, IGridLineModel, IViewModel, IModel, IShapeModel
	{
		protected const double _GridlineHittestSpace = 5d;
		protected readonly double _width;

		public abstract void _unvisualizeGridline(List<double> otherAxisLinePositions);
		protected abstract IShape _shape();
		protected abstract _BaseShape _hitTestShape();

		public _BaseGridLineView(IAxisView axisView, double tick, bool isMajor = true)
			: base(axisView)
		{
			_tick = tick;
			this.isMajor = isMajor;
			if (isMajor)
			{
				var majorStyle = _majorGridStyle();
				// Uses the option's stroke width when the option and its width are set, otherwise
				// the default line style's width; .Value throws InvalidOperationException if both
				// are null.
				_width = (majorStyle?.strokeWidth ?? _defaultMajorGridStyle().strokeWidth).Value;
				return;
			}
			var minorStyle = _minorGridStyle();
			_width = (minorStyle?.strokeWidth ?? _defaultMinorGridStyle().strokeWidth).Value;
		}

		public ElementType type
		{
			get { return ElementType.GridLine; }
		}

		public IViewModel parent
		{
			get { return _axisView(); }
		}

		public List<IShape> shapes
		{
			// Returns a new one-item list on every read, built from the subclass shape.
			get { return new List<IShape>() { _shape() }; }
		}

		public Orientation orientation
		{
			get
			{
				// Any orientation other than horizontal is reported as vertical.
				if (_axisView()._getDefinition()._orientation == Orientation.Horizontal)
					return Orientation.Horizontal;
				return Orientation.Vertical;
			}
		}

		public bool isMajor { get; private set; }

		/// <summary>
		/// Answers with itself for two specific interface names and passes every other name to the
		/// base view.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == "<unreadable-interface-name-1>" || name == "<unreadable-interface-name-2>")
				return this;
			return base.queryInterface(name);
		}

		public double _tick { get; private set; }

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// Only a line on the z-level being tested can be hit; other levels return null without
			// asking the base view.
			if (_zLevel != currentZLevel)
				return null;

			var hitTestShape = _hitTestShape();
			if (hitTestShape != null && _ShapeUtil._shapeContainsPoint(hitTestShape, point))
			{
				IHitTestResult result = new HitTestResult(point, this, this, ElementType.GridLine, null);
				// A hit rejected by the prediction yields null instead of falling through to the
				// base hit test.
				if (prediction != null && !prediction.predicate(result))
					return null;
				return result;
			}

			return base._hitTest(point, currentZLevel, prediction);
		}

		protected IAxisView _axisView()
		{
			return _owner;
		}

		protected IStyle _buildStyle()
		{
			// Starts with no fill and the default line stroke, then applies the configuration,
			// plot area and axis style options, and finally the major or minor grid option; the
			// two branches differ only in that last option.
			IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
			_StyleUtility._applyFill(style, _CssColor._none());
			if (isMajor)
			{
				_StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultLineStyle());
				_applyAxisStyle(style);
				_OptionUtility._applyLineStyleFromStyleOption(style, _majorGridStyle());
			}
			else
			{
				_StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultLineStyle());
				_applyAxisStyle(style);
				_OptionUtility._applyLineStyleFromStyleOption(style, _minorGridStyle());
			}
			return style;
		}

		protected IStyleOption _minorGridStyle()
		{
			return _axisView()._getDefinition()._option.minorGridStyle;
		}

		protected IStyle _defaultMinorGridStyle()
		{
			return _ViewUtility._defaultLineStyle();
		}

		protected IStyleOption _majorGridStyle()
		{
			return _axisView()._getDefinition()._option.majorGridStyle;
		}

		protected IStyle _defaultMajorGridStyle()
		{
			return _ViewUtility._defaultLineStyle();
		}

		protected void _applyAxisStyle(IStyle style)
		{
			ICoordinateSystemDefinition coordinateSystemDefinition = _axisView()._getCoordinateSystemView()._getDefinition();
			_OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getDvConfigOption().style);
			_OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getPlotAreaOption().style);
			_OptionUtility._applyStyleOption(style, _axisView()._getDefinition()._option.style);
		}
	}
}
