/*
 * Works out the stroke and fill style of a reference band drawn as a Cartesian overlay item, and
 * lets subclasses supply the band's geometry. Each stroke property comes from the band option's
 * style when it is set there, and otherwise from a default stroke style that is built on first use
 * and then cached. The fill colour always comes from the owning overlay view. _buildStyle collects
 * all of these into a fresh style object, which subclasses pass to their shapes during layout.
 */
using System;
using System.Runtime;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _BaseReferenceBandCartesianOverlayItemView : _CartesianOverlayItemView<IReferenceBandCartesianOverlayView>, IReferenceBandCartesianOverlayItemView {
        /// <summary>
        /// Built lazily by _defaultStyle on first use, so every fallback in the getters reads the
        /// same cached object.
        /// </summary>
        private IStyle _defaultStyleValue;
        public _BaseReferenceBandCartesianOverlayItemView(IReferenceBandCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {
        }
        /// <summary>
        /// The item draws nothing in the label pass: base rendering runs only when the context is
        /// not rendering labels.
        /// </summary>
        public override void _render(IRender render, IRenderContext context) {
            if (!context._renderLabel)
                base._render(render, context);
        }
        public IReferenceBandCartesianOverlayView _cartesianReferenceBandOverlayView() {
            return this._owner;
        }
        /// <summary>
        /// An explicit stroke in the option wins and is converted through _OptionUtility; a null
        /// style or null stroke falls back to the default stroke colour.
        /// </summary>
        protected IColor _getStrokeColor() {
            Options.IStyleOption style = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption().style;
            if (style != null && style.stroke != null)
                return Chart._OptionUtility._colorFromOption(style.stroke);
            return this._defaultStyle().stroke;
        }
        /// <summary>
        /// Unlike the stroke getters, the fill is not read from the option style here; the overlay
        /// view decides it.
        /// </summary>
        protected IColor _getFillColor() {
            return this._cartesianReferenceBandOverlayView()._fillColor();
        }
        protected double? _getStrokeWidth() {
            Options.IStyleOption style = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption().style;
            if (style != null && style.strokeWidth != null)
                return style.strokeWidth;
            return this._defaultStyle().strokeWidth;
        }
        /// <summary>
        /// An empty dash string counts as unset, just like null, so "" in the option still gives
        /// the default dash pattern.
        /// </summary>
        protected string _getStrokeDash() {
            Options.IStyleOption style = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption().style;
            if (style != null && style.strokeDasharray != null && style.strokeDasharray != "")
                return style.strokeDasharray;
            return this._defaultStyle().strokeDasharray;
        }
        protected double? _getFillOpacity() {
            Options.IStyleOption style = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption().style;
            if (style != null && style.fillOpacity != null)
                return style.fillOpacity;
            return this._defaultStyle().fillOpacity;
        }
        protected double? _getStrokeOpacity() {
            Options.IStyleOption style = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption().style;
            if (style != null && style.strokeOpacity != null)
                return style.strokeOpacity;
            return this._defaultStyle().strokeOpacity;
        }
        /// <summary>
        /// The default style is created once per item and reused, so the values the getters fall
        /// back to stay the same across layouts.
        /// </summary>
        protected IStyle _defaultStyle() {
            if (this._defaultStyleValue == null)
                this._defaultStyleValue = Chart._StyleUtility._buildStrokeStyle(null, "#dbdbdb", 1, null, null);
            return this._defaultStyleValue;
        }
        /// <summary>
        /// Starts from a style with every argument null and then overwrites each property, so the
        /// result never depends on what _buildStyle puts in by default.
        /// </summary>
        protected IStyle _buildStyle() {
            var style = Chart._StyleUtility._buildStyle(null, null, null, null, null, null, null);
            style.fillOpacity = this._getFillOpacity();
            style.fill = this._getFillColor();
            style.strokeOpacity = this._getStrokeOpacity();
            style.stroke = this._getStrokeColor();
            style.strokeWidth = this._getStrokeWidth();
            style.strokeDasharray = this._getStrokeDash();
            return style;
        }
    }

}
