using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string coordinate system padding option converter. </summary>
    public class _JsonStringCoordinateSystemPaddingOptionConverter : _JsonStringPaddingOptionConverter
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>

        public _JsonStringCoordinateSystemPaddingOptionConverter(bool strictMode) :
            base(strictMode, @"^((-?\d+\.?\d*)(px|PX|Px|pX|%)?\s*){1,4}$")
        {
        }


        /// <summary>   Parse value option. </summary>
        ///
        /// <param name="part"> The part. </param>
        ///
        /// <returns>   An IValueOption. </returns>

        protected override IValueOption _parseValueOption(string part)
        {
            return _ValueOptionExtension._parseStringPixelPercentageValueOption(part, null, 0, 100, true);

        }

        /// <summary>   Creates a padding option. </summary>
        ///
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   The new padding option. </returns>
        protected override IPaddingOption _createPaddingOption(IJsonDeserializerContext context)
        {
            return new _CoordinateSystemPaddingOption(null, context._strictMode);
        }


    }
}
