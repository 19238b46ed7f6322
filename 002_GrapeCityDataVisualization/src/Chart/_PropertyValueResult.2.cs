/*
 * Wraps a looked-up value so that a found null differs from a null meaning not found.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PropertyValueResult
    {
        private object _value;

        public object value { get { return this._value; } private set { this._value = value; } }

        public _PropertyValueResult(object value)
        {
            this.value = value;
        }
    }
}
