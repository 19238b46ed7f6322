/*
 * Holds one value that is fixed at construction, because the setter is private and nothing else in
 * the class changes it afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class PropertyValueResult
    {
        private object _value;

        public object value
        {
            get { return this._value; }
            private set { this._value = value; }
        }

        public PropertyValueResult(object value)
        {
            this.value = value;
        }
    }
}
