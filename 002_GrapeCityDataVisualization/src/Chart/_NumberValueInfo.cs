/*
 * Holds one optional number as a chart value.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberValueInfo : _ValueInfo, INumberValue
    {
        public double? value
        {
            get
            {
                return _value;
            }
        }

        private readonly double? _value;
        public _NumberValueInfo(double? value)
        {
            _value = value;
        }

        /// <summary>
        /// Ignores format and type: the number always renders through its own toString extension.
        /// </summary>
        public override string _toString(string format = null, string type = null)
        {
            return _value.toString();
        }
    }
}
