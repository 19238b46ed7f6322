/*
 * Validates a string through the base pattern validator. When empty strings are not accepted it
 * passes the pattern ^.+$, which requires at least one non-newline character; otherwise it passes
 * no pattern.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StringValidator : _BaseStringPatternValidator
    {
        public _StringValidator(bool strictMode, bool acceptEmptyString = true) : base(strictMode, acceptEmptyString ? null : @"^.+$")
        {
        }
    }
}
