/*
 * Base for native colors that keeps an alpha value and leaves CSS text to subclasses.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _BaseNativeColor : INativeColor
    {
        private double _alphaValue;

        public abstract string _toCss();

        /// <summary>
        /// Clamps the starting alpha into [0, 1], so 1.5 becomes 1.
        /// </summary>
        public _BaseNativeColor(double alpha = 1)
        {
            _alpha = (double)_Utility._clamp(alpha, 0, 1);
        }

        public double _alpha
        {
            get => _alphaValue;
            set => _alphaValue = value;
        }
    }
}
