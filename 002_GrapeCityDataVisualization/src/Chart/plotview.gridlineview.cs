using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Abstract base for a major or minor gridline at a tick on an axis. The constructor fixes the
    /// line width from the axis option's grid style. _buildStyle layers the styles, and _hitTest
    /// tests against the shape a subclass supplies. Subclasses provide the drawn shape, the
    /// hit-test shape and _unvisualizeGridline.
    /// </summary>
    public abstract class _BaseGridLineView : _BaseView<IAxisView>, IGridLineView
    {
        protected const double _GridlineHittestSpace = 5;

        public abstract void _unvisualizeGridline(List<double> otherAxisLinePositions);

        protected readonly double _width;

        protected abstract IShape _shape();

        public _BaseGridLineView(
            IAxisView axisView,
            double tick,
            bool isMajor = true
            )
            : base(axisView)
        {
            this._tick = tick;
            this.isMajor = isMajor;
            // The width is the strokeWidth of the major or minor grid style option. If that option
            // or its strokeWidth is null, the width falls back to the default line style's
            // strokeWidth, which .Value requires to be set. For example, a major line whose
            // majorGridStyle has strokeWidth 2 gets width 2, and a null majorGridStyle gives the
            // default width.
            this._width = (isMajor ? this._majorGridStyle()?.strokeWidth : this._minorGridStyle()?.strokeWidth) ?? (isMajor ? this._defaultMajorGridStyle() : this._defaultMinorGridStyle()).strokeWidth!.Value;
        }

        public Options.ElementType type => Options.ElementType.GridLine;

        public IViewModel? parent => _axisView();

        /// <summary>
        /// Builds a new one-element list from _shape() on each access.
        /// </summary>
        public List<IShape> shapes => new List<IShape>() { _shape() };

        /// <summary>
        /// Any orientation other than Horizontal is reported as Vertical.
        /// </summary>
        public Orientation orientation => _axisView()._getDefinition()._orientation == Orientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;

        public bool isMajor
        {
            get
            {
                return this._isMajorValue;
            }
            private set
            {
                this._isMajorValue = value;
            }
        }
        private bool _isMajorValue;
        public override IQueryInterface? queryInterface(string name)
        {
            // Answers for "IGridLineView" and "IView" and passes every other name to the base
            // view.
            return name == "IGridLineView" || name == "IView" ? this : base.queryInterface(name);
        }
        public double _tick
        {
            get
            {
                return this._tickValue;
            }
            private set
            {
                this._tickValue = value;
            }
        }
        private double _tickValue;
        public virtual IHitTestResult? _hitTest(
            IPoint point,
            int currentZLevel,
            IPrediction<IHitTestResult>? prediction
            )
        {
            // A gridline on another z level never counts as a hit, so callers can probe one level
            // at a time.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var gridline = _hitTestShape();

            // A null hit-test shape makes the gridline impossible to hit.
            if (gridline != null && _ShapeUtil._shapeContainsPoint(gridline, point))
            {
                var result = new HitTestResult(
                    point,
                    this,
                    this,
                    Options.ElementType.GridLine
                    );

                // The prediction lets the caller reject a hit. A rejected hit returns null, as if
                // the point missed.
                if (prediction != null && !prediction.predicate(result))
                {
                    return null;
                }

                return result;
            }

            return null;
        }

        protected abstract _BaseShape? _hitTestShape();

        protected IAxisView _axisView()
        {
            return this._owner;
        }

        protected IStyle _buildStyle()
        {
            // Starts from an empty style, clears the fill and applies the default line stroke
            // before any option styles.
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

            _StyleUtility._applyFill(style, _CssColor._none());

            _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultLineStyle());

            // The axis, plot area and config styles go on first, and the major or minor grid style
            // is applied last on top of them.
            this._applyAxisStyle(style);

            if (this.isMajor)
            {
                _OptionUtility._applyLineStyleFromStyleOption(style, this._majorGridStyle());
            }
            else
            {
                _OptionUtility._applyLineStyleFromStyleOption(style, this._minorGridStyle());
            }

            return style;
        }

        protected Options.IStyleOption? _minorGridStyle()
        {
            return this._axisView()._getDefinition()._option.minorGridStyle;
        }

        protected IStyle _defaultMinorGridStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        protected Options.IStyleOption? _majorGridStyle()
        {
            return this._axisView()._getDefinition()._option.majorGridStyle;
        }

        protected IStyle _defaultMajorGridStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        /// <summary>
        /// Applies the axis style, then the plot area style, then the whole chart config style, in
        /// that order.
        /// </summary>
        protected void _applyAxisStyle(IStyle style)
        {
            var plotView = this._axisView()._getCoordinateSystemView();

            var csDef = plotView._getCoordinateSystemDefinition();

            _OptionUtility._applyStyleOption(style, this._axisView()._getDefinition()._option.style);

            _OptionUtility._applyStyleOption(style, csDef._getPlotAreaOption().style);

            _OptionUtility._applyStyleOption(style, csDef._getDvConfigOption().style);
        }
    }
}
