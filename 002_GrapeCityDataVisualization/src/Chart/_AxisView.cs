/*
 * Provides the shared base for an axis view inside a plot view: it holds the axis option, the
 * scale and the current rectangle, and turns the scale's ticks into label views. Layout runs
 * first: _layout calls the virtual _layoutContent, which formats each tick and refills the label
 * list through _createAxisLabelView. Drawing later goes through _drawView, which sets up the style
 * and calls _renderAxis. _renderAxis is an empty hook that derived views fill in from the labels
 * and shapes built during layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AxisView : _BaseView<IPlotView>
    {
        #region option

        private readonly IAxisOption _axisOption;

        #endregion

        #region rectangle

        private IRectangle _axisRectangle;

        #endregion

        #region labelViews

        private List<IParallelAxisLabelView> _labelViews;

        #endregion

        #region scale

        private readonly IAxisScale _axisScale;

        #endregion

        public _AxisView(IPlotView ownerView, IAxisOption option, IAxisScale scale) : base(ownerView)
        {
            // Starts from the shared read-only rectangle until a derived view supplies one through
            // _updateRectangle.
            _axisRectangle = _Rectangle.ReadOnlyRect;
            _labelViews = new List<IParallelAxisLabelView>();

            _axisOption = option;
            _axisScale = scale;
        }

        public IPlotView _plotView()
        {
            return this._owner;
        }

        public IRectangle _rectangle()
        {
            return _axisRectangle;
        }

        protected void _updateRectangle(IRectangle value)
        {
            this._axisRectangle = value;
        }

        public IAxisScale _scale()
        {
            return _axisScale;
        }

        public IAxisOption _option()
        {
            return _axisOption;
        }

        public virtual string _format()
        {
            // An unset format option yields null, and that null is passed on as the format to the
            // string formatter in _layoutContent.
            return (this._option().format == null) ? null : this._option().format.value;
        }

        protected List<IParallelAxisLabelView> _axisLabelViews()
        {
            return _labelViews;
        }

        protected virtual string _styleClassName()
        {
            return null;
        }

        protected IStyle _defaultLineStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        protected IStyle _defaultMajorTickStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        protected IStyle _defaultMinorTickStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        protected double _majorTickSize()
        {
            var option = _option();
            // Falls back to 6 when the option leaves majorTickSize unset; _minorTickSize below
            // falls back to 2 the same way.
            return option.majorTickSize != null ? (double)option.majorTickSize : 6;
        }

        protected double _minorTickSize()
        {
            var option = _option();
            return option.minorTickSize != null ? (double)option.minorTickSize : 2;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// Sets the major tick line style on the render, then makes one label view per scale tick.
        /// Each label is titled with its tick value, formatted through the axis plugins and the
        /// plot's plugin collection. Derived views call this first and then place the labels it
        /// made.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var format = this._format();
            var option = this._option();

            var builtinStringFormatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(_option().plugins, this._plotView()._getPlotDefinition()._pluginCollection);

            _StyleUtility._applyStyle(render, _defaultMajorTickStyle());

            _OptionUtility._applyLineStyleFromStyleOption(render, option.majorTickStyle);

            render.beginTransform();

            var scale = _scale();

            // A fresh list on every layout keeps labels from an earlier layout from piling up.
            this._labelViews = new List<IParallelAxisLabelView>();

            foreach (var tick in scale.ticks())
            {
                var title = builtinStringFormatter.format(format, _DataValueTypeUtility._fromNumberOrNull(tick));
                var labelView = _createAxisLabelView(title, tick);
                // An overriding _createAxisLabelView may return null to leave a tick without a
                // label.
                if (labelView != null)
                {
                    _axisLabelViews().push(labelView);
                }
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Clears the render style and applies this view's style. When _styleClassName gives a
        /// non-empty name, _renderAxis runs inside a group under that name; a null or empty name
        /// renders the axis directly.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            var styleClassName = _styleClassName();

            render.beginTransform();

            _StyleUtility._clearStyle(render);

            this._applyStyle(render);

            if (styleClassName != null && styleClassName.Length > 0)
            {
                render.drawGroup(
                    this._styleClassName(),
                    null,
                    null,
                    (r) => this._renderAxis(r, context)
                    );
            }
            else
            {
                this._renderAxis(render, context);
            }

            render.restoreTransform();
        }

        protected virtual void _renderAxis(IRender render, IRenderContext context)
        {
        }

        protected virtual IParallelAxisLabelView _createAxisLabelView(string title, double tick)
        {
            return new _ParallelAxisLabelView(this, title, tick);
        }

        /// <summary>
        /// Applies the plot area style, then this axis's style option, then the configuration
        /// style, in that order, onto the given style.
        /// </summary>
        protected void _applyStyle(IStyle style)
        {
            var plotDef = this._plotView()._getPlotDefinition();

            _OptionUtility._applyStyleOption(style, plotDef._getPlotAreaOption().style);

            _OptionUtility._applyStyleOption(style, this._option().style);

            _OptionUtility._applyStyleOption(style, plotDef._getDvConfigOption().style);
        }

        /// <summary>
        /// Reports no hit for any point, so hit testing never picks the axis view.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
