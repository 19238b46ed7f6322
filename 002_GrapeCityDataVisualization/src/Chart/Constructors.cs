/*
 * Builds the data labels for radial bar points. Each label view pairs a styled label shape with an
 * optional connecting line. A container view creates one label view per radial bar point that has
 * label content, runs a layout policy for bar cartesian plots, and hides overlapping labels before
 * passing the remaining ones to the plot's label renderer. Three clone helpers copy the smart
 * label option, its shape option and its connecting-line option field by field. The label option
 * cloner hands the nested shape and connecting-line options to the other two.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents ECharts data label.
    /// </summary>
    public class _BelrovanEChartsDataLabelView : _BaseDataLabelView<IBarRadialCartesianPointView, GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption>, IDataPointLabelView, IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewModel, IModel, IEChartsDataLabelView
    {
        /// <summary>
        /// Created once in the constructor from the label text and the option's shape. Refresh,
        /// size, rectangle and drawing are all delegated to it.
        /// </summary>
        private readonly _EChartsLabelShape __dataLabelShape;

        /// <summary>
        /// Points of the connecting line, drawn as separate x and y sequences. The list starts
        /// empty here.
        /// </summary>
        public List<IPoint> linePoints { get; set; }

        /// <summary>
        /// Both content and option are dereferenced here, so neither may be null. The base
        /// constructor receives the point view, content and option before the shape is built.
        /// </summary>
        public _BelrovanEChartsDataLabelView(IBarRadialCartesianPointView pointView, IDataLabelContent content, GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption option) : base(pointView, content, option)
        {
            linePoints = new List<IPoint>();
            __dataLabelShape = _EChartsLabelShape._from(this, content.text, option.shape);
        }

        /// <summary>
        /// Returns the same owner as _radialBarPointView, typed as the general point view
        /// interface.
        /// </summary>
        public IPointView _getPointView()
        {
            return _owner; // :: IPointView
        }

        public IBarRadialCartesianPointView _radialBarPointView()
        {
            return _owner; // :: IBarRadialCartesianPointView
        }

        public void _refresh(IRender render)
        {
            __dataLabelShape._refresh(render);
        }

        /// <summary>
        /// Size and rectangle come from the shape, so the overlap tests in the container use the
        /// shape's bounds.
        /// </summary>
        public ISize _getSize()
        {
            return __dataLabelShape._getShapeSize();
        }

        public IRectangle _getRectangle()
        {
            return __dataLabelShape._getRectangle();
        }

        /// <summary>
        /// Returns the enum's default value rather than reading anything from the option.
        /// </summary>
        protected override GrapeCity.DataVisualization.Options.TextOverflow _textOverflow()
        {
            return default(GrapeCity.DataVisualization.Options.TextOverflow);
        }

        /// <summary>
        /// Null leaves alignment unspecified for this label.
        /// </summary>
        protected override GrapeCity.DataVisualization.Options.HAlign? _textAlignment()
        {
            return null;
        }

        /// <summary>
        /// Builds the style in layers, with later calls overwriting earlier ones. Text style comes
        /// from the dv config, then the plot area, then the plot config, then the point's text
        /// option. Fill starts as none and is then taken from the dv config, the plot area and the
        /// point's text option style. Stroke starts from the default border style with the point
        /// color, then takes line style from the dv config, the plot area and this label's own
        /// option style.
        /// </summary>
        protected override IStyle _createStyle()
        {
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            // Font size and text fill are reset to empty strings before any option layer is
            // applied.
            style.fontSize = "";
            style.textFill = "";
            _OptionUtility._applyTextStyleOption(style, _owner._getPlotView()._getDefinition()._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, _owner._getPlotView()._getDefinition()._getPlotAreaOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, _owner._getPlotView()._getDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(style, _owner._getTextOption().textStyle);
            // Fill is set to none here, so the label has no background unless one of the following
            // style options supplies a fill.
            _StyleUtility._applyFill(style, _CssColor._none());
            _OptionUtility._applyFillStyleFromStyleOption(style, _owner._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, _owner._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, _owner._getTextOption().style);
            _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());
            // The default stroke is the point's color, so the label border matches its bar unless
            // a line style overrides it.
            _StyleUtility._applyStroke(style, _defaultStrokeColor());
            _OptionUtility._applyLineStyleFromStyleOption(style, _owner._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, _owner._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, __option.style);
            return style;
        }

        /// <summary>
        /// Also serves as the fallback stroke for the connecting line when its option sets none.
        /// </summary>
        protected override IColor _defaultStrokeColor()
        {
            return _owner._getPointColor();
        }

        /// <summary>
        /// Draws nothing when the option has no connecting line style. The begin and restore
        /// transform calls bracket the line style, so it is not in effect for the shape drawn
        /// afterwards.
        /// </summary>
        protected void _renderConnectingLine(IRender render, IRenderContext context)
        {
            if (__option.connectingLineStyle == null)
            {
                return;
            }

            render.beginTransform();
            _applyConnectingLineStyle(render);
            render.drawLines(linePoints.map(p => p.x), linePoints.map(p => p.y), null, null);
            render.restoreTransform();
        }

        /// <summary>
        /// Builds a fresh style from the connecting-line option alone, independent of the label
        /// style from _createStyle. The stroke falls back to the point color when the option leaves
        /// it null.
        /// </summary>
        protected void _applyConnectingLineStyle(IRender render)
        {
            IStyle style = null;
            var connectionLineStyle = __option.connectingLineStyle;
            if (connectionLineStyle != null)
            {
                style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyLineStyleFromStyleOption(style, connectionLineStyle);
                if (style.stroke == null)
                {
                    style.stroke = _defaultStrokeColor();
                }

                _StyleUtility._applyStyle(render, style);
            }
        }

        /// <summary>
        /// The line is drawn before the shape, so the shape is painted over the line's end. Without
        /// text, only the shape is drawn.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (__text != null)
            {
                _renderConnectingLine(render, context);
            }

            __dataLabelShape._draw(render);
        }
    }

    /// <summary>
    /// Copies strict mode when the source implements IOptionStrictMode, and passes null otherwise.
    /// Stroke is deep-cloned through the color cloner and stays null when absent. The remaining
    /// properties are assigned directly.
    /// </summary>
    public class _EChartsConnectingLineOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelConnectingLineOption>
    {
        public GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelConnectingLineOption _cloneOf(GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelConnectingLineOption other)
        {
            bool? strictMode = null;
            if (other is IOptionStrictMode)
            {
                strictMode = ((IOptionStrictMode)other)._strictMode;
            }

            var option = new GrapeCity.DataVisualization.Options._EChartsSmartDataLabelConnectingLineOption(null, strictMode);
            // The underlying option is copied first, and the typed properties are assigned
            // afterwards, so they end up with the source's property values.
            option._setOption(other.option());
            option.strokeOpacity = other.strokeOpacity;
            option.stroke = other.stroke == null ? (GrapeCity.DataVisualization.Options.IColorOption)(null) : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke);
            option.strokeWidth = other.strokeWidth;
            option.strokeDasharray = other.strokeDasharray;
            option.length = other.length;
            option.length2 = other.length2;
            return option;
        }

        /// <summary>
        /// Shared instance used by the data label cloner for nested connecting-line options.
        /// </summary>
        public static readonly _EChartsConnectingLineOptionCloneMarker _defaultCloneMarker = new _EChartsConnectingLineOptionCloneMarker();
    }

    public class _EChartsDataLabelOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IDataLabelOption>
    {
        /// <summary>
        /// The cast when copying requires other to implement the radial smart data label option
        /// interface. Any other IDataLabelOption throws InvalidCastException there.
        /// </summary>
        public GrapeCity.DataVisualization.Options.IDataLabelOption _cloneOf(GrapeCity.DataVisualization.Options.IDataLabelOption other)
        {
            GrapeCity.DataVisualization.Options._EChartsSmartDataLabelOption option;

            JsonElement? optionBase = null;
            bool? strictMode = null;
            if (other is IOptionStrictMode)
            {
                strictMode = ((IOptionStrictMode)other)._strictMode;
            }

            option = new GrapeCity.DataVisualization.Options._EChartsSmartDataLabelOption(optionBase, strictMode);
            option._setOption(other.option());
            _copySmartDataLabelOption((GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption)(other), option);
            return option;
        }

        /// <summary>
        /// The shared data label cloner copies the common fields first. Then hideOverlap is copied,
        /// and the shape and connecting line are deep-cloned. Null nested options stay null.
        /// </summary>
        private void _copySmartDataLabelOption(GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption source, GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption target)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(source, target);
            target.hideOverlap = source.hideOverlap;
            target.shape = source.shape == null ? (GrapeCity.DataVisualization.Options.IBelrovanRadialPlotLabelShapeOption)(null) : _EChartsLabelShapeOptionCloneMarker._defaultCloneMarker._cloneOf(source.shape);
            target.connectingLineStyle = source.connectingLineStyle == null ? (GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelConnectingLineOption)(null) : _EChartsConnectingLineOptionCloneMarker._defaultCloneMarker._cloneOf(source.connectingLineStyle);
        }

        public static readonly _EChartsDataLabelOptionCloneMarker _defaultCloneMarker = new _EChartsDataLabelOptionCloneMarker();
    }

    public class _EChartsLabelShapeOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IBelrovanRadialPlotLabelShapeOption>
    {
        /// <summary>
        /// labelCenter and shapeScale are copied element by element into new lists, so the clone
        /// never shares a list with the source. A null list stays null, and an empty list becomes a
        /// new empty list. Content is assigned directly.
        /// </summary>
        public GrapeCity.DataVisualization.Options.IBelrovanRadialPlotLabelShapeOption _cloneOf(GrapeCity.DataVisualization.Options.IBelrovanRadialPlotLabelShapeOption other)
        {
            GrapeCity.DataVisualization.Options._EChartsLabelShapeOption option;
            List<double> labelCenter = null;
            JsonElement? optionBase = null;
            bool? strictMode = null;
            if (other is IOptionStrictMode)
            {
                strictMode = ((IOptionStrictMode)other)._strictMode;
            }

            option = new GrapeCity.DataVisualization.Options._EChartsLabelShapeOption(optionBase, strictMode);
            option._setOption(other.option());
            option.content = other.content;
            if (other.labelCenter != null)
            {
                labelCenter = new List<double>();
                foreach (var ele in other.labelCenter)
                {
                    labelCenter.push(ele);
                }
            }

            option.labelCenter = labelCenter;

            List<double> shapeScale = null;
            if (other.shapeScale != null)
            {
                shapeScale = new List<double>();
                foreach (var ele in other.shapeScale)
                {
                    shapeScale.push(ele);
                }
            }

            option.shapeScale = shapeScale;
            return option;
        }

        public static readonly _EChartsLabelShapeOptionCloneMarker _defaultCloneMarker = new _EChartsLabelShapeOptionCloneMarker();
    }

    /// <summary>
    /// Owns the label views of one plot: it creates them per point, lays them out and decides which
    /// ones are drawn.
    /// </summary>
    public class _EChartsSmartDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IDataLabelDefinition, IDataLabelView>
    {
        public _EChartsSmartDataPointLabelContainerView(IPlotView plotView, IDataLabelDefinition definition) : base(plotView, definition)
        {
        }

        /// <summary>
        /// Returns null for points that are not radial bar points or have no label content. The
        /// option is null when the point's text option is of another type.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView point)
        {
            IDataLabelContent content = point._dataLabel();
            if (point is IBarRadialCartesianPointView)
            {
                if (content != null)
                {
                    IBarRadialCartesianPointView radialPointView = point as IBarRadialCartesianPointView;
                    GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption option = radialPointView._getTextOption() as GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption;
                    return  new _BelrovanEChartsDataLabelView(point as IBarRadialCartesianPointView, content, option);
                }
            }

            return null;
        }

        /// <summary>
        /// Only plots that are both cartesian and bar cartesian get a layout policy. For any other
        /// plot this returns null and _layoutContent performs no layout.
        /// </summary>
        IPlotDataLabelViewListLayoutPolicy _createDataLabelViewListLayoutPolicy()
        {
            var plotView = _owner;
            if (plotView is ICartesianPlotView)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    IBarCartesianPlotView thisPlotView = plotView as IBarCartesianPlotView;
                    GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption option = plotView._getDataLabelOptionForPointView() as GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption;
                    return new _EChartsSmartDataLabelViewLayout(thisPlotView, option);
                }
            }

            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            var policy = _createDataLabelViewListLayoutPolicy();
            if (policy != null)
            {
                policy._layoutDataLabelViewList(render, _labelViews, context);
            }
        }

        /// <summary>
        /// Runs only when the context asks for labels. Each ECharts label's overlap flag is reset
        /// to false on every draw, so results from a previous draw do not carry over. The mutual
        /// overlap check runs only when the option enables hideOverlap.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption option = null;
            if (context._renderLabel)
            {
                option = _owner._getDataLabelOptionForPointView() as GrapeCity.DataVisualization.Options.IBelrovanRadialPlotSmartDataLabelOption;
                var labels = new List<IEChartsDataLabelView>();
                foreach (IDataLabelView label in _labelViews)
                {
                    if (label is IEChartsDataLabelView)
                    {
                        var eLabel = label as IEChartsDataLabelView;
                        eLabel._setOverlap(false);
                        labels.push(eLabel);
                    }
                }
                if (option.hideOverlap)
                {
                    __applyOverlap(labels);
                }

                // Keeps labels whose overlap flag is unset or false. This list is taken before the
                // generic overlap policy below runs, and it is what the renderer receives.
                var visibleLabels = _labelViews.filter(p =>
                {
                    if (p._getOverlap() == null)
                    {
                        return true;
                    }
                    return p._getOverlap() == false;
                });

                _getOverlapPolicy()._applyOverlap(this);
                _owner._getDataLabelsRender()._render(render, visibleLabels, context);
            }
        }

        /// <summary>
        /// Uses a greedy pass in list order: each label that is not hidden hides every later label
        /// whose rectangle intersects its own, and hidden labels never hide others. For example,
        /// with labels A, B and C, where A meets B and B meets C but A does not meet C, A hides B.
        /// B is then skipped, so C stays visible. The cost is quadratic in the label count.
        /// </summary>
        void __applyOverlap(List<IEChartsDataLabelView> labels)
        {
            for (var i = 0; i < labels.Count; i++)
            {
                var label = labels[i];
                if (label._getOverlap() == null || label._getOverlap() == false)
                {
                    for (var j = i + 1; j < labels.Count; j++)
                    {
                        var otherLabel = labels[j];
                        // Labels already hidden are skipped, since they need no further test.
                        if (otherLabel._getOverlap() != null)
                        {
                            if (otherLabel._getOverlap() == true)
                            {
                                continue;
                            }
                        }

                        if (label._getRectangle().intersectsWith(otherLabel._getRectangle()))
                        {
                            otherLabel._setOverlap(true);
                        }
                    }
                }
            }
        }
    }
}
