/*
 * Abstract base for annotation overlays whose per-item views come from subclasses. When the
 * palette builder says so, style initialization pushes a palette color into the shader, and the
 * annotation style is built once from that color. The style is a clone of the default style with
 * fill and stroke set to the shader's base color and the option's style laid on top, then cached.
 * Layout and drawing both walk the same item list from _getAnnotationOverlayItemViews inside one
 * beginTransform/restoreTransform pair.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationOverlayView<TPlotView, TDefinition, TItemView> : _BaseOverlayView<TPlotView, TDefinition>, IAnnotationOverlayView
    where TPlotView : IPlotView
    where TDefinition : IAnnotationOverlayDefinition
    where TItemView : IAnnotationOverlayItemView
    {
        private readonly _OverlayShader _colorBuilder;

        public _BaseAnnotationOverlayView(TPlotView plotView, TDefinition definition) : base(plotView, definition)
        {
            // The shader's _baseColor feeds _annotationStyle, so _initializeStyle must run before
            // the first _annotationStyle call, or the cached style keeps the color that was there
            // before the palette was applied.
            _colorBuilder = new _OverlayShader(this);
        }
        #region Load

        public string _type() => _definition._getAnnotationOverlayOption().type;
        /// <summary>
        /// A new builder is made on every call, so the answer is not cached here.
        /// </summary>
        protected bool _shouldApplyColorFromPalette() => new _AnnotationOverlayItemViewColorBuilder(this)._shouldApplyColorFromPalette();
        public override void _initializeStyle()
        {
            if (this._shouldApplyColorFromPalette())
            {
                _colorBuilder._applyPaletteColor();
            }
        }

        public abstract List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();

        #endregion

        #region Attribute

        private IStyle _style;
        public IStyle _annotationStyle()
        {
            // Built once and cached, so later palette or option changes are not picked up. The
            // default is cloned so the shared default style is left unchanged, and the option
            // style is applied last so it overrides the base-color fill and stroke.
            if (_style == null)
            {
                var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());
                _StyleUtility._applyFill(style, _colorBuilder._baseColor);
                _StyleUtility._applyStroke(style, _colorBuilder._baseColor);
                _OptionUtility._applyStyleOption(style, _definition._getAnnotationOverlayOption().style);

                _style = style;
            }
            return _style;
        }
        protected override IStyle _createDefaultStyle() => _StyleUtility._buildStrokeStyle(null, null, 1, null, null);

        #endregion

        #region Layout
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The begin/restore pair must stay balanced around the loop so item layouts do not
            // leave a changed transform on the render.
            render.beginTransform();
            foreach (var _overlayItemView in _getAnnotationOverlayItemViews())
            {
                _overlayItemView._layout(render, context);
            }
            render.restoreTransform();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            // Styles are cleared before the items draw, so no item inherits style left on the
            // render by earlier drawing.
            _StyleUtility._clearAllStyle(render);
            foreach (var _overlayItemView in _getAnnotationOverlayItemViews())
            {
                _overlayItemView._render(render, context);
            }
            render.restoreTransform();
        }

        #endregion

        /// <summary>
        /// The type constraint on TDefinition guarantees this cast succeeds.
        /// </summary>
        public IAnnotationOverlayDefinition _getAnnotationOverlayDefinition() => (IAnnotationOverlayDefinition)_definition;
    }
}
