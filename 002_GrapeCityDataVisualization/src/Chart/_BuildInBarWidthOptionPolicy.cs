/*
 * Turns a plot's optional bar width option into a fraction between 0 and 1, shared through a
 * single static instance.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInBarWidthOptionPolicy
        : IBarWidthOptionPolicy
    {
        //IBarWidthOptionPolicy
        public double buildBarWidthOption(IPlotModel plot, Double? barWidth)
        {
            // Missing or NaN widths default to 0.4. Values outside the range are clamped, so 1.5
            // becomes 1 and -0.2 becomes 0.
            if (barWidth == null || Functions.isNaN(barWidth))
                return 40 / 100.0;
            if (barWidth > 1)
                barWidth = 1;
            if (barWidth < 0)
                barWidth = 0;
            return barWidth.Value;
        }

        public static readonly _BuildInBarWidthOptionPolicy _policy = new _BuildInBarWidthOptionPolicy();
    }

        #region constructor
        #endregion
        #region default instance
        #endregion
        #region interface
        #endregion
}
