/*
 * Builds the style for each state of a symbol point that has a series style. It works like the
 * alternate-style builder: each state builder takes the series-level style from the base class,
 * narrows the view, and then applies symbol options. The general symbol option is always applied
 * first and the state-specific symbol options come after it. It also replaces the default style
 * with one built with a null fill.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithSymbolSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> 
        where TPointView : class, IPointView, IWithSymbolStyleOption, IWithSeriesStyle
    {
        /// <summary>
        /// The view must implement both the symbol-option and the series-style interfaces.
        /// Otherwise RuntimeError with WrongFormatForPointView is raised instead of a failed cast.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithSymbolStyleOption && pointView is IWithSeriesStyle)
                return (TPointView)pointView;

            throw new RuntimeError(ErrorCode.WrongFormatForPointView);
        }

        protected override IStyle _buildDefaultStyle()
        {
            // The default style is built with fill explicitly null, unlike the inherited default.
            return _StyleUtility._buildStyle(fill: null);
        }

        public override IStyle _buildPointStyle(IPointView pointView)
        {
            var style = base._buildPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The normal state adds only the general symbol option on top of the series-level
            // style.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());

            return style;
        }

        public override IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedPointStyle(pointView, apiSelectedStyle);
            var chartSeriesPointView = _toPointView(pointView);

            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());
            // The selected symbol option follows the general one, so it is applied over it.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSelectedSymbolStyleOption());

            // The caller's selection style is applied last, after both symbol options.
            _OptionUtility._applyDataPointSymbolStyleOption(style, apiSelectedStyle);

            return style;
        }

        public override IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The unselected state applies the general symbol option, then the unselected symbol
            // option.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getUnselectedSymbolStyleOption());

            return style;
        }

        public override IStyle _buildHoverPointStyle(IPointView pointView)
        {
            var style = base._buildHoverPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The hover state applies the general symbol option, then the hover symbol option.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverSymbolStyleOption());

            return style;
        }

        public override IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedHoverPointStyle(pointView, apiSelectedStyle);
            var chartSeriesPointView = _toPointView(pointView);

            // Selected-hover applies the symbol options in this order: general, selected, hover.
            // The caller's selection style is passed only to the base builder here.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSelectedSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverSymbolStyleOption());

            return style;
        }

        public override IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedHoverPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // Unselected-hover applies general, then unselected, then hover last.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getUnselectedSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverSymbolStyleOption());

            return style;
        }
    }
}
