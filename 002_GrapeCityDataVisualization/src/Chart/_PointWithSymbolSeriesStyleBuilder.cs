/*
 * Series-aware point styling for views that carry symbol style options. The default style is built
 * without the fixed fill opacity and stroke width the base class uses. Each build method runs the
 * complete series-level build, then applies the view's symbol style followed by the state's
 * selected, unselected or hover symbol styles. Symbol values are therefore written after every
 * series, plot and point layer.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithSymbolSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView>
       where TPointView : class, IPointView, IWithSymbolStyleOption, IWithSeriesStyle
    {
        /// <summary>
        /// A view missing either interface raises `RuntimeError` with `UnknownError`; the final
        /// cast still requires the view to be a `TPointView`.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithSymbolStyleOption)
            {
                if (pointView is IWithSeriesStyle)
                {
                    return (TPointView)pointView;
                }
            }

            throw new RuntimeError(ErrorCode.UnknownError);
        }

        /// <summary>
        /// Passes no fill opacity or stroke width, so the starting values are whatever
        /// `_buildStyle` yields with no arguments.
        /// </summary>
        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle();
        }

        public override IStyle _buildPointStyle(IPointView pointView)
        {
            var style = base._buildPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            return style;
        }

        /// <summary>
        /// After the symbol and selected-symbol styles, the caller's selection style is applied
        /// once more through the symbol routine, which keeps its values on top.
        /// </summary>
        public override IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedPointStyle(pointView, apiSelectedStyle);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getSelectedSymbolStyleOption());
            _OptionUtility._applyDataPointSymbolStyleOption(style, apiSelectedStyle);
            return style;
        }

        public override IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getUnselectedSymbolStyleOption());
            return style;
        }

        public override IStyle _buildHoverPointStyle(IPointView pointView)
        {
            var style = base._buildHoverPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverSymbolStyleOption());
            return style;
        }

        /// <summary>
        /// No final reapplication of `apiSelectedStyle` here, so the symbol, selected-symbol and
        /// hover-symbol styles end on top.
        /// </summary>
        public override IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var style = base._buildSelectedHoverPointStyle(pointView, apiSelectedStyle);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getSelectedSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverSymbolStyleOption());
            return style;
        }

        /// <summary>
        /// Symbol, unselected-symbol and hover-symbol styles are applied in that order; hover
        /// values override the others where they overlap.
        /// </summary>
        public override IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            var style = base._buildUnselectedHoverPointStyle(pointView);
            var view = _toPointView(pointView);
            _OptionUtility._applyStyleOption(style, view._getSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getUnselectedSymbolStyleOption());
            _OptionUtility._applyStyleOption(style, view._getHoverSymbolStyleOption());
            return style;
        }
    }
}
