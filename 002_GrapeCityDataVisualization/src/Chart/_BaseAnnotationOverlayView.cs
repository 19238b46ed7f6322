/*
 * Groups annotation items under one overlay and runs layout, drawing and hit testing over them
 * within a single saved render transform. The shader can supply a palette colour during style
 * initialisation, and that base colour feeds a cached annotation style. Each item clones the
 * cached style for its own styling. Subclasses provide the item list.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationOverlayView<TOwnerView, TOption, TDefinition> : _BaseOverlayView<TOwnerView, TOption, TDefinition>, IAnnotationOverlayView
        where TOwnerView : class, IPlotView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Supplies the base colour used for the shared annotation style, and applies a palette
        /// colour when the colour builder decides one is needed.
        /// </summary>
        private readonly _OverlayShader _overlayShader;

        public _BaseAnnotationOverlayView(TOwnerView plotView, TDefinition definition) : base(plotView, definition)
        {
            this._overlayShader = new _OverlayShader(this);
        }

        public IAnnotationOverlayDefinition _getAnnotationOverlayDefinition()
        {
            return (IAnnotationOverlayDefinition)this._definition;
        }

        public string _type()
        {
            return this._definition._getOption().type;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var list = this._getAnnotationOverlayItemViews();

            // Items are checked from last to first, so the item laid out and drawn last, which
            // sits on top, wins when items overlap.
            for (var i = list.Count - 1; i >= 0; i--)
            {
                var hitTestResult = list[i]._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }

            return null;
        }

        protected bool _shouldApplyColorFromPalette()
        {
            var colorBuilder = new _AnnotationOverlayItemViewColorBuilder(this);

            return colorBuilder._shouldApplyColorFromPalette();
        }

        public override void _initializeStyle()
        {
            if (this._shouldApplyColorFromPalette())
            {
                this._overlayShader._applyPaletteColor();
            }
        }

        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, null, 1);
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            render.beginTransform();
            foreach (var item in this._getAnnotationOverlayItemViews())
            {
                item._layout(render, context);
            }
            render.restoreTransform();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            // Styles are cleared once before the items draw, so the first item doesn't inherit
            // render state left by earlier views.
            _StyleUtility._clearAllStyle(render);
            foreach (var item in this._getAnnotationOverlayItemViews())
            {
                item._render(render, context);
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Filled on the first _annotationStyle call and then returned as-is; nothing in this class
        /// resets it.
        /// </summary>
        private IStyle _styleCache;
        /// <summary>
        /// Builds the style in layers: a clone of the default one-pixel stroke style, then the
        /// shader's base colour for stroke and fill, and last the overlay option's style, which
        /// overrides both. Items clone the result before changing it.
        /// </summary>
        public IStyle _annotationStyle()
        {
            if (this._styleCache == null)
            {
                var defaultStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getDefaultStyle());

                _StyleUtility._applyStroke(defaultStyle, this._overlayShader._baseColor);

                _StyleUtility._applyFill(defaultStyle, this._overlayShader._baseColor);

                _OptionUtility._applyStyleOption(defaultStyle, this._getOption().style);

                this._styleCache = defaultStyle;
            }

            return this._styleCache;
        }

        public abstract List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();

        public IAnnotationOverlayOption _getAnnotationOverlayOption()
        {
            return (IAnnotationOverlayOption)this._getOption();
        }
    }
}
