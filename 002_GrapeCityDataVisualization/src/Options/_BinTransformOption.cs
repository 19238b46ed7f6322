/*
 * Describes a bin transform made of the bin settings, the field to bin and the outputAs name, with
 * the transform kind fixed to TransformType.Bin by the read-only type override. Fields start null,
 * and a given JSON element is then applied through JsonOption.to so that it overrides them.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _BinTransformOption : _TransformOption, IBinTransformOption
    {
        private IBinOption _bin;
        private string _field;
        private string _outputAs;

        public override TransformType type
        {
            get { return TransformType.Bin; }
        }

        /// <summary>
        /// Along with the null and object forms, a boolean converter is listed, so a plain boolean
        /// is also an accepted JSON form; the object form builds a _BinOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanBinOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_BinOption")]
        public IBinOption bin
        {
            get { return _bin; }
            set
            {
                if (_bin != value)
                    _bin = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string field
        {
            get { return _field; }
            set
            {
                if (_field != value)
                    _field = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string outputAs
        {
            get { return _outputAs; }
            set
            {
                if (_outputAs != value)
                    _outputAs = value;
            }
        }

        public _BinTransformOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _bin = null;
            _field = null;
            _outputAs = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
