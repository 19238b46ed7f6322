/*
 * Shared behavior for a trendline overlay item tied to one cartesian data slice. The constructor
 * keeps the slice, moves the item under the slice's series view when there is one, and creates a
 * shader whose palette color is applied in _initializeStyle. A label pass goes to _renderLabel;
 * any other pass wraps the base render in a transform with this item's style applied. The style is
 * built by layering options over the owner's default style. Subclasses fill ___xs and ___ys, which
 * _xs and _ys return.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
         _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
        ICartesianOverlayItemView,
        ITrendlineCartesianOverlayItemView,
        ITrendlineOverlayItemModel
        where TOption : class, ITrendlineOverlayOption
        where TDefinition : class, ITrendlineDefinition
        where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        private readonly _CartesianOverlayDataSlice _dataSlice;
        private string _labelStr;
        private readonly _OverlayShader _shader;
        /// <summary>
        /// Left null here; a subclass assigns both lists once it has computed the line, and null
        /// means nothing has been computed yet.
        /// </summary>
        protected List<double> ___xs;
        protected List<double> ___ys;

        public _BaseTrendlineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) :
            base(overlayView, overlayGroupView)
        {
            _dataSlice = slice;
            // When the slice has no series view, the parent set by the base constructor is kept.
            if (slice._seriesView() != null) {
                _parentView = slice._seriesView();
            }

            _shader = new _OverlayShader(overlayView);
        }

        public override void _initializeStyle() {
            _shader._applyPaletteColor();
        }

        public string seriesName
        {
            get
            {
                // Yields null when there is no slice, an empty string when the slice has no detail
                // key, and otherwise the key turned into a string by concatenation.
                if (_dataSlice != null)
                {
                    DataValueType detailKey = _dataSlice._detailKey();
                    if (detailKey == null)
                        return "";
                    return detailKey + "";
                }
                return null;
            }
        }

        public override ElementType type
        {
            get
            {
                return ElementType.TrendLineOverlayItem;
            }
        }

        public _CartesianOverlayDataSlice _slice()
        {
            return _dataSlice;
        }

        public string _label()
        {
            return _labelStr;
        }

        public void _setLabel(string value)
        {
            _labelStr = value;
        }

        public override bool _hasLegend()
        {
            // A legend entry exists exactly when a label has been set; an empty string counts as
            // set, only null does not.
            return false == (_labelStr == null) ? true : false;
        }

        public ITrendlineCartesianOverlayView _cartesianTrendlineOverlayView()
        {
            return (ITrendlineCartesianOverlayView)_owner;
        }

        protected virtual IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            if (slice == null) {
                return null;
            }

            return _CartesianPointDataExtractor.extract(slice, false, false);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                _renderLabel(render, context);
            }
            else
            {
                // beginTransform and restoreTransform bracket the style change so that it stays
                // within this item's drawing.
                render.beginTransform();
                {
                    _StyleUtility._applyStyle(render, _getStyle());

                    base._render(render, context);

                    render.restoreTransform();
                }
            }
        }

        /// <summary>
        /// Empty by default, so a label pass draws nothing unless a subclass overrides this.
        /// </summary>
        protected virtual void _renderLabel(IRender render, IRenderContext context)
        {

        }

        public IStyle _getStyle()
        {
            // Order matters: the option style comes first, then the fallback stroke only if no
            // stroke is set yet, then the internal style options, which are applied last.
            IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(((ITrendlineCartesianOverlayView)_owner)._getDefaultStyle());

            _OptionUtility._applyStyleOption(style, _getOption().style);
            if (style.stroke == null)
            {
                style.stroke = this._getLineDefaultStroke();
            }
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            return style;
        }

        private IColor _getLineDefaultStroke()
        {
            // The series color is used only when the slice has a series view, no label is set and
            // that view is an ICartesianSeriesView; every other case falls back to the shader's
            // base color. _dataSlice is dereferenced without a null check.
            if (_dataSlice._seriesView() != null)
            {
                if (!this._hasLegend())
                {
                    ICartesianSeriesView seriesView = _dataSlice._seriesView() as ICartesianSeriesView;
                    if (seriesView != null)
                    {
                        return seriesView._getSeriesColor();
                    }
                }
            }

            return _shader._baseColor;
        }

        public List<double> _xs()
        {
            return ___xs;
        }

        public List<double> _ys()
        {
            return ___ys;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Asking for ITrendlineOverlayItemModel by name returns this item itself; any other
            // name goes to the base lookup.
            if (name == nameof(ITrendlineOverlayItemModel))
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }
    }
}
