/*
 * Draws one trendline item over a cartesian chart, bound to a data slice and, when that slice has
 * one, to its series view as parent. Rendering skips label passes and wraps the base render in a
 * transform carrying a style layered from defaults, the trendline option, a fallback stroke and
 * the item's internal options. Whether a label has been set decides both the legend entry and
 * which stroke colour is used. The x and y lists are held in protected fields and exposed
 * unchanged through _xs and _ys.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianTrendlineOverlayItemView : _CartesianOverlayItemView<ITrendlineCartesianOverlayView>, ITrendlineCartesianOverlayItemView
    {
        private readonly _CartesianOverlayDataSlice _dataSlice;
        private string _cartesianTrendlineLabel;
        private readonly _OverlayShader _overlayShader;
        protected List<double> ___xs;
        protected List<double> ___ys;

        public _CartesianTrendlineOverlayItemView(
            ITrendlineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView)
        {
            _dataSlice = slice;
            // The parent is replaced only when the slice has a series view; otherwise the parent
            // set by the base constructor stays.
            if (slice._seriesView() != null)
                this.___parentView = slice._seriesView();

            _overlayShader = new _OverlayShader(overlayView);
        }

        public override void _initializeStyle()
        {
            _overlayShader._applyPaletteColor();
        }

        public string _label()
        {
            return _cartesianTrendlineLabel;
        }

        public void _setLabel(string value)
        {
            _cartesianTrendlineLabel = value;
        }

        public override bool _hasLegend()
        {
            // Any non-null label, including an empty string, gives the item a legend entry.
            return _cartesianTrendlineLabel != null;
        }

        public string seriesName
        {
            get
            {
                // Returns null without a slice, an empty string when the slice's detail key is
                // null, and otherwise the key converted to a string.
                if (_dataSlice != null)
                {
                    var dataName = _dataSlice._detailKey();
                    if (dataName == null)
                        return "";
                    return dataName + "";
                }
                else
                {
                    return null;
                }
            }
        }

        public override ElementType type => ElementType.TrendLineOverlayItem;

        public _CartesianOverlayDataSlice _slice()
        {
            return _dataSlice;
        }

        public ITrendlineCartesianOverlayView _cartesianTrendlineOverlayView()
        {
            return _owner;
        }

        protected virtual IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            // Derived types may override extraction; this version returns null for a null slice.
            if (slice == null)
                return null;

            return _CartesianPointDataExtractor.extract(slice,
                false,
                false);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            // In a label pass nothing is drawn, so the trendline itself appears only in the other
            // passes.
            if (context._renderLabel)
                return;

            render.beginTransform();
            _StyleUtility._applyStyle(render, _getStyle());

            base._render(render, context);

            // The transform is restored before _afterRender, so that hook runs outside the style
            // applied above.
            render.restoreTransform();
            _afterRender(render, context);
        }

        protected virtual void _afterRender(IRender render, IRenderContext context)
        {
        }

        public IStyle _getStyle()
        {
            // The default style is cloned before option layering, so the options are applied to
            // the copy.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_cartesianTrendlineOverlayView()._getDefaultStyle());
            _OptionUtility._applyStyleOption(style,
                _cartesianTrendlineOverlayView()._trendlineOverlayDefinition()._getTrendlineOverlayOption().style);

            // The fallback stroke is used only when neither the default style nor the trendline
            // option set one; the internal style options are applied last and override everything.
            if (style.stroke == null)
            {
                style.stroke = getStroke();
            }
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            return style;
        }

        private IColor getStroke()
        {
            // An unlabelled item on a series takes the series colour; all other items use the
            // palette colour from the shader.
            if (_dataSlice._seriesView() != null && !_hasLegend())
            {
                var seriesView = _dataSlice._seriesView();

                if (seriesView != null)
                {
                    return seriesView._getSeriesColor();
                }
            }
            return _overlayShader._baseColor;
        }

        public override IQueryInterface queryInterface(string name)
        {
            return name == "ITrendlineCartesianOverlayItemView" ? this : base.queryInterface(name);
        }

        public List<double> _xs()
        {
            return ___xs;
        }

        public List<double> _ys()
        {
            return ___ys;
        }
    }
}
