namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, GrapeCity.DataVisualization.Chart.IReferenceBandCartesianOverlayItemView
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption
        where TDefinition : class, GrapeCity.DataVisualization.Chart.IOverlayDefinition
        where TOwnerView : class, GrapeCity.DataVisualization.Chart.IReferenceBandCartesianOverlayView, GrapeCity.DataVisualization.Chart.IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public override void _render(
            GrapeCity.DataVisualization.Chart.IRender render,
            GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            if (!(context._renderLabel))
            {
                base._render(render, context);
            }
        }

        protected GrapeCity.DataVisualization.Chart.IColor _getStrokeColor()
        {
            GrapeCity.DataVisualization.Options.IStyleOption style = this._getOption().style;
            if (style != null && style.stroke != null)
            {
                return GrapeCity.DataVisualization.Chart._OptionUtility._colorFromOption(style.stroke);
            }

            return this._defaultStyle().stroke;
        }

        protected GrapeCity.DataVisualization.Chart.IColor _getFillColor()
        {
            return this._owner._fillColor();
        }

        protected double? _getStrokeWidth()
        {
            GrapeCity.DataVisualization.Options.IStyleOption style = this._getOption().style;
            if (style != null && style.strokeWidth.HasValue)
            {
                return style.strokeWidth;
            }

            return this._defaultStyle().strokeWidth;
        }

        protected string _getStrokeDash()
        {
            GrapeCity.DataVisualization.Options.IStyleOption style = this._getOption().style;
            if (style != null && style.strokeDasharray != null && style.strokeDasharray != "")
            {
                return style.strokeDasharray;
            }

            return this._defaultStyle().strokeDasharray;
        }

        protected double? _getFillOpacity()
        {
            GrapeCity.DataVisualization.Options.IStyleOption style = this._getOption().style;
            if (style != null && style.fillOpacity.HasValue)
            {
                return style.fillOpacity;
            }

            return this._defaultStyle().fillOpacity;
        }

        protected double? _getStrokeOpacity()
        {
            GrapeCity.DataVisualization.Options.IStyleOption style = this._getOption().style;
            if (style != null && style.strokeOpacity.HasValue)
            {
                return style.strokeOpacity;
            }

            return this._defaultStyle().strokeOpacity;
        }

        private GrapeCity.DataVisualization.Chart.IStyle _defaultStyleCache;
        protected GrapeCity.DataVisualization.Chart.IStyle _defaultStyle()
        {
            if (this._defaultStyleCache == null)
            {
                this._defaultStyleCache = GrapeCity.DataVisualization.Chart._StyleUtility._buildStrokeStyle(null, "", 0, null, null);
            }

            return this._defaultStyleCache;
        }

        protected GrapeCity.DataVisualization.Chart.IStyle _buildStyle()
        {
            GrapeCity.DataVisualization.Chart.IStyle style;
            style = GrapeCity.DataVisualization.Chart._StyleUtility._buildStyle(null, null, null, null, null, null, null);
            style.fillOpacity = this._getFillOpacity();
            style.fill = this._getFillColor();
            style.strokeOpacity = this._getStrokeOpacity();
            style.stroke = this._getStrokeColor();
            style.strokeWidth = this._getStrokeWidth();
            style.strokeDasharray = this._getStrokeDash();
            return style;
        }

        public _BaseReferenceBandCartesianOverlayItemView(
            TOwnerView overlayView,
            GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView) : base(
            overlayView,
            overlayGroupView)
        {
        }
    }
}
