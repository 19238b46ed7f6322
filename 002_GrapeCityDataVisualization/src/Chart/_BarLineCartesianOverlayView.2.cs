/*
 * Overlay view for bar lines on a bar cartesian plot. After the base builds its item views, it
 * adds one _BarLineCartesianOverlayItemView per group view, and it supplies the stroke style those
 * items draw with. That style starts from the default 1-width stroke, takes the option's line
 * style on top, and is cached on first request.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineCartesianOverlayView : _CartesianOverlayView<IBarCartesianPlotView, IBarLineDefinition>, IBarLineCartesianOverlayView
    {
        public _BarLineCartesianOverlayView(IBarCartesianPlotView plotView, IBarLineDefinition definition) : base(plotView, definition) { }

        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, "#108ee9", 1, null, null);
        }

        protected void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            var itemView = new _BarLineCartesianOverlayItemView(this, overlayGroupView);
            _itemViews().push(itemView);
        }

        public override void _buildOverlayItemViews()
        {
            // The base runs first, so the bar-line items are pushed after whatever item views it
            // has already created.
            base._buildOverlayItemViews();
            foreach (var overlayGroupView in _getGroupViews())
            {
                _createOverlayItemView(overlayGroupView);
            }
        }

        public override void useData()
        {
        }

        private IStyle buildBarLineStyle()
        {
            // The default style is cloned so that applying the option's line style does not modify
            // the default style object.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(style, _definition._getBarLineOverlayOption().style);
            return style;
        }

        private IStyle _barLineStyle;
        /// <summary>
        /// Built on the first call, with the same instance returned on every later call.
        /// </summary>
        public IStyle _getBarLineStyle()
        {
            if (_barLineStyle == null)
            {
                _barLineStyle = buildBarLineStyle();
            }

            return _barLineStyle;
        }

    }
}
