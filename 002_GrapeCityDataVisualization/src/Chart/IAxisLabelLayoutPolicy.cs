/*
 * Declares the rules for laying out axis labels. It covers word-wrap checks against a size and
 * renderer, an automatic angle, a layout count, automatic text overflow, and wrap separator
 * strings.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelLayoutPolicy : IQueryInterface
    {
        bool _canWordWrap(string word, double size, IRender render);

        /// <summary>
        /// Takes a nullable angle but always returns a non-null double.
        /// </summary>
        double _autoChangeAngle(double? angle);

        double _layoutCount();

        TextOverflow? _autoOverflow(double? angle);

        List<string> _wordWrapSeparators();
    }
}
