/*
 * Builds the style for each state of a chart point whose view carries an alternate style option as
 * well as a series style. Each state builder first asks the series-level base builder for its
 * style, narrows the view with _toPointView, and then applies the alternate options on top of that
 * style. The general alternate option is always applied first, and the state-specific alternate
 * options follow it. Because the options are applied in this order, later ones are applied over
 * the base style and over earlier options.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithAltSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> 
        where TPointView : class, IPointView, IWithAltStyleOption, IWithSeriesStyle
    {
        /// <summary>
        /// Both interfaces are checked before the cast. A view lacking either one raises
        /// RuntimeError with WrongFormatForPointView instead of going on to build a style.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithAltStyleOption && pointView is IWithSeriesStyle)
                return (TPointView)pointView;

            throw new RuntimeError(ErrorCode.WrongFormatForPointView);
        }

        public override IStyle _buildPointStyle(IPointView pointView)
        {
            var style = base._buildPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The normal state adds only the general alternate option on top of the series-level
            // style.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());

            return style;
        }

        public override IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedPointStyle(pointView, apiSelectedStyle);
            var chartSeriesPointView = _toPointView(pointView);

            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());
            // The selected alternate option comes after the general one, so it is applied over it
            // for selected points.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSelectedAltStyleOption());

            // The selection style passed in by the caller is applied last, through the
            // symbol-style helper, after both alternate options.
            _OptionUtility._applyDataPointSymbolStyleOption(style, apiSelectedStyle);

            return style;
        }

        public override IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The unselected state follows the same pattern: the general alternate option first,
            // then the unselected alternate option.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getUnselectedAltStyleOption());

            return style;
        }

        public override IStyle _buildHoverPointStyle(IPointView pointView)
        {
            var style = base._buildHoverPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // The hover state applies the general alternate option, then the hover alternate
            // option.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverAltStyleOption());

            return style;
        }

        public override IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedHoverPointStyle(pointView, apiSelectedStyle);
            var chartSeriesPointView = _toPointView(pointView);

            // Selected-hover stacks three options in this order: general, selected, then hover.
            // The hover option is therefore applied last. Unlike _buildSelectedPointStyle, this
            // method does not apply the caller's selection style here.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getSelectedAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverAltStyleOption());

            return style;
        }

        public override IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedHoverPointStyle(pointView);
            var chartSeriesPointView = _toPointView(pointView);

            // Unselected-hover mirrors selected-hover: general, then unselected, then hover last.
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getUnselectedAltStyleOption());
            _OptionUtility._applyStyleOption(style, chartSeriesPointView._getHoverAltStyleOption());

            return style;
        }
    }
}
