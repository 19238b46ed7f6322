/*
 * Overlay view for the bar-line option on a bar cartesian plot. After the base class builds its
 * item views, it adds one _BarLineCartesianOverlayItemView per group view, and each item reads its
 * line style back through _getBarLineStyle. That style starts from a clone of the default stroke,
 * has the option's line style applied, and is built on first request and then reused.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using F;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, IBarLineCartesianOverlayView
        where TOwnerView : class, IBarCartesianPlotView
        where TOption : class, IBarLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _BarLineCartesianOverlayView(TOwnerView ownerView, TDefinition definition) :
            base(ownerView, definition)
        {
        }

        /// <summary>
        /// Base stroke of width 1 that the option style is applied over in _createBarLineStyle.
        /// </summary>
        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, "#E0E0E0", 1, null, null);
        }

        protected void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            var overlayView = new _BarLineCartesianOverlayItemView<TOption, TDefinition, _BarLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);

            _itemViews().push(overlayView);
        }

        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();

            foreach (var ogv in _getGroupViews())
            {
                this._createOverlayItemView(ogv);
            }
        }

        public override void useData()
        {
        }

		private IStyle _createBarLineStyle()
        {
            var v = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(v, _getOption().style);
            return v;
        }

        #region _IBarLineCartesianOverlayView
        
        public IStyle _getBarLineStyle()
        {
            if (_barLineStyle == null)
                _barLineStyle = this._createBarLineStyle();
            return _barLineStyle;
        }
        /// <summary>
        /// Cache for _getBarLineStyle; it stays null until first requested.
        /// </summary>
        IStyle _barLineStyle;
        #endregion
    }
}
