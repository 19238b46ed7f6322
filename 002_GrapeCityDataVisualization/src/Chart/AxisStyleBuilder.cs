/*
 * Builds the style object for one chart axis in two steps: `_build` first gets a fully allocated
 * style from the overridable `_createAxisStyle`, then copies the axis root option's style settings
 * onto it. The allocated parts are the axis line, the track line, three tick levels, three
 * grid-line levels, three label levels and a title. Subclasses change only which concrete style
 * type is created; the option copying is shared. Each part-level apply method returns early on a
 * null option, so a part without an option keeps the values it was constructed with.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class AxisStyleBuilder
    {
        /// <summary>
        /// Creation must come before applying, because every apply step writes into the sub-objects
        /// that `_createAxisStyle` allocated.
        /// </summary>
        public IAxisStyle _build(IAxis axis)
        {
            var axisStyle = _createAxisStyle();

            _applyAxisOption(axisStyle, axis);

            return axisStyle;
        }

        /// <summary>
        /// Allocates every sub-part up front so the apply methods can write into them directly. An
        /// override must do the same for each part that `_applyAxisOption` touches.
        /// </summary>
        protected virtual IAxisStyle _createAxisStyle()
        {
            var axisStyle = new AxisStyle();

            axisStyle.axisLine = new AxisLine();
            axisStyle.trackLine = new TrackLine();
            axisStyle.majorTicks = new Ticks();
            axisStyle.middleTicks = new Ticks();
            axisStyle.smallTicks = new Ticks();
            axisStyle.majorGridLines = new GridLine();
            axisStyle.middleGridLines = new GridLine();
            axisStyle.smallGridLines = new GridLine();
            axisStyle.majorLabel = new Label();
            axisStyle.middleLabel = new Label();
            axisStyle.smallLabel = new Label();
            axisStyle.title = new Label();

            return axisStyle;
        }

        protected void _applyAxisOption(IAxisStyle style, IAxis axis)
        {
            var styleOption = axis._rootOption().style;

            // When the axis has no style option, the style is returned exactly as created, with no
            // option values copied.
            if (styleOption == null)
                return;

            // Settings taken from the style option as a whole are written onto the axis style
            // itself before any part-specific settings.
            _applyAxisStyleOption(style, axis);
            _applyAxisLineStyleOption(style.axisLine, styleOption.axisLine);
            _applyTrackLineStyleOption(style.trackLine, styleOption.trackLine);

            // Each level reads its own option. For example, a null `middleTicks` option leaves
            // `middleTicks` as constructed while the major and small levels are still styled.
            _applyTicksStyleOption(style.majorTicks, styleOption.majorTicks);
            _applyTicksStyleOption(style.middleTicks, styleOption.middleTicks);
            _applyTicksStyleOption(style.smallTicks, styleOption.smallTicks);

            _applyGridLineStyleOption(style.majorGridLines, styleOption.majorGridLines);
            _applyGridLineStyleOption(style.middleGridLines, styleOption.middleGridLines);
            _applyGridLineStyleOption(style.smallGridLines, styleOption.smallGridLines);

            _applyLabelStyleOption(style.majorLabel, styleOption.majorLabel);
            _applyLabelStyleOption(style.middleLabel, styleOption.middleLabel);
            _applyLabelStyleOption(style.smallLabel, styleOption.smallLabel);

            // The title goes through the same label routine as the three tick-label levels.
            _applyLabelStyleOption(style.title, styleOption.title);
        }

        /// <summary>
        /// Reads the style option from the axis again instead of taking it as a parameter. Within
        /// `_applyAxisOption` it runs only after that value was checked for null.
        /// </summary>
        protected void _applyAxisStyleOption(IAxisStyle style, IAxis axis)
        {
            _OptionUtility._applyLabelStyleOption(style, axis._rootOption().style);
        }

        protected void _applyAxisLineStyleOption(IAxisLine style, AxisLineStyleOption option)
        {
            if (option == null)
                return;

            // Border settings are copied unconditionally. The visibility flag below is copied only
            // when the core model's `_isValidVisible` returns true; otherwise `visible` keeps its
            // previous value.
            _OptionUtility._applyBorderStyleOption(style, option.line);

            if (!((coreModel)style._coreModel())._isValidVisible())
                return;

            style.visible = option.visible;
        }

        protected void _applyTrackLineStyleOption(ITrackLine style, TrackLineStyleOption option)
        {
            if (option == null)
                return;

            // Same order as the axis line: border first, then visibility only if the core model
            // reports a valid visible state.
            _OptionUtility._applyBorderStyleOption(style, option.line);
            if (!((coreModel)style._coreModel())._isValidVisible())
                return;

            style.visible = option.visible;
        }

        protected void _applyTicksStyleOption(ITicks style, TicksStyleOption option)
        {
            if (option == null)
                return;

            _OptionUtility._applyBorderStyleOption(style, option.line);

            // A failed visibility check skips every remaining tick setting, not just `visible`.
            if (!((coreModel)style._coreModel())._isValidVisible())
                return;

            // Inside, outside, the visible gap and the length all come from the option. The length
            // is written through a cast to `TicksStyle`, so a ticks object of any other type
            // throws `InvalidCastException` there.
            style.visible = option.visible;
            style.inside = option.inside;
            style.outside = option.outside;
            style.visibleGap = option.visibleGap;
            ((TicksStyle)style)._length = option.length;
        }

        protected void _applyGridLineStyleOption(IGridLine style, GridLineStyleOption option)
        {
            if (option == null)
                return;

            _OptionUtility._applyBorderStyleOption(style, option.line);

            // Grid lines follow the same rule: border styling always, visibility only when
            // `_isValidVisible` is true.
            if (!((coreModel)style._coreModel())._isValidVisible())
                return;

            style.visible = option.visible;
        }

        /// <summary>
        /// Unlike the line, tick and grid-line methods, labels have no visibility check; the whole
        /// option is handed to the shared label routine.
        /// </summary>
        protected void _applyLabelStyleOption(ILabel style, LabelStyleOption option)
        {
            if (option == null)
                return;

            _OptionUtility._applyLabelStyleOption(style, option);          
    }
}
}
