/*
 * Disposable text measurer that returns the size of a string for font settings passed as strings
 * and an optional writing mode.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextMetrics : IDisposable
    {
        ISize measureString(string s,
            string fontSize, string fontFamily, string fontWeight, string fontStyle, TextWritingMode? writingMode);
    }
}
