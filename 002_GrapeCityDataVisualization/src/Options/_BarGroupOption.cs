/*
 * Configures how bars are grouped: the field that supplies values, a key, a relative width and a
 * cluster name. The strings and the width accept JSON null, while the key has only a data value
 * type converter. The constructor nulls every field and then lets JsonOption.to apply any given
 * JSON.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;

    // Class which configures bars to be grouped by the specified field.
    public class _BarGroupOption : _Option, IBarGroupOption
    {
        private string bt;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string valueField
        {
            get { return bt; }
            set
            {
                if (bt != value)
                {
                    bt = value;
                }
            }
        }

        private DataValueType bu;
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), true)]
        public DataValueType key
        {
            get { return bu; }
            set
            {
                if (bu != value)
                {
                    bu = value;
                }
            }
        }

        private double? az;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator((typeof(_NumberOrNullValidator)), false, 0, 1, true)]
        public double? width
        {
            get { return az; }
            set
            {
                // Width is checked by a number-or-null validator built with 0.0 and 1.0 as its
                // range limits, matching the attribute above. The stored value is the one the
                // validator returns, so a value set from JSON is checked the same way as a direct
                // assignment.
                value = new _NumberOrNullValidator(false, 0.0, 1.0, true, false, false, false).validate(value, "", this);
                if (az != value)
                {
                    az = value;
                }
            }
        }

        private string bv;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string cluster
        {
            get { return bv; }
            set
            {
                // The null test means a null assignment always overwrites the field; any other
                // value is stored only when it differs from the current one.
                if ((value == null) || (bv != value))
                {
                    bv = value;
                }
            }
        }

        public _BarGroupOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            bt = null;
            bu = null;
            az = null;
            bv = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
