/*
 * Adds alternate ("alt") style options, supplied by the view, on top of series-aware point
 * styling. Each build method first runs the complete series-level build from the base class, then
 * applies the view's alt style and, where the state calls for it, its selected, unselected or
 * hover alt styles, in that order. As a result the alt values are written after every series, plot
 * and point layer.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithAltSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView>
      where TPointView : class, IPointView, IWithAltStyleOption, IWithSeriesStyle
    {
        /// <summary>
        /// Views lacking either interface raise `RuntimeError` with `UnknownError` before the cast
        /// is attempted. A view that has both interfaces but is not a `TPointView` still throws
        /// `InvalidCastException` at the cast.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithAltStyleOption)
            {
                if (pointView is IWithSeriesStyle)
                {
                    return (TPointView)pointView;
                }
            }

            throw new RuntimeError(ErrorCode.UnknownError);
        }

        public override IStyle _buildPointStyle(IPointView pointView)
        {
            // The base call already validates the view through the overridden `_toPointView`, so
            // an unsuitable view fails there before the second cast.
            var style = base._buildPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            return style;
        }

        /// <summary>
        /// After the alt and selected-alt styles, the caller's selection style is applied again
        /// through the symbol-option routine. This puts its values back on top of the alt options.
        /// </summary>
        public override IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedPointStyle(pointView, apiSelectedStyle);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getSelectedAltStyleOption());
            _OptionUtility._applyDataPointSymbolStyleOption(style, apiSelectedStyle);
            return style;
        }

        public override IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getUnselectedAltStyleOption());
            return style;
        }

        public override IStyle _buildHoverPointStyle(IPointView pointView)
        {
            var style = base._buildHoverPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverAltStyleOption());
            return style;
        }

        /// <summary>
        /// Unlike `_buildSelectedPointStyle`, this path does not reapply `apiSelectedStyle` at the
        /// end, so the alt options stay on top of it.
        /// </summary>
        public override IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedHoverPointStyle(pointView, apiSelectedStyle);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getSelectedAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverAltStyleOption());
            return style;
        }

        /// <summary>
        /// Alt, unselected alt and hover alt are applied in that order, so hover values win where
        /// they overlap.
        /// </summary>
        public override IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedHoverPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getUnselectedAltStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverAltStyleOption());
            return style;
        }
    }
}
