/*
 * Specialises the padding string converter for coordinate-system padding. The pattern accepts
 * auto, one or two numbers that may each carry a px or % unit, or a calc(...) expression.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Chart._ValueOptionExtension;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringCoordinateSystemPaddingOptionConverter :
        _JsonStringPaddingOptionConverter
    {
        public _JsonStringCoordinateSystemPaddingOptionConverter(bool strictMode)
            : base(strictMode, "(auto|(\\d+(.\\d+)?(px|%)?( +\\d+(.\\d+)?(px|%)?)?)|(calc\\(.*\\)))")
        {
        }

        protected override IValueOption _parseValueOption(string part)
        {
            return _parseStringPixelPercentageValueOption(part, null, 0, 1, true, false);
        }

        /// <summary>
        /// The base converter builds its result through this hook, so the result is a
        /// coordinate-system padding option that carries the context's strict mode.
        /// </summary>
        protected override IPaddingOption _createPaddingOption(IJsonDeserializerContext context)
        {
            return new _CoordinateSystemPaddingOption(null, context._strictMode);
        }


    }
}
