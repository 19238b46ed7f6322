/*
 * Configures an unpivot transform whose type is fixed to TransformType.Unpivot. It combines a
 * names list kept in a field of the transform base, a category option, and the names given by
 * valueFieldAs and outputAs. names and category are validated on each property write. The
 * constructor nulls all four fields, writing the validated ones directly, and then applies any
 * JSON element through JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Chart._Constants;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _UnpivotTransformOption : _TransformOption, IUnpivotTransformOption, ITransformOption, IOption
    {
        private IUnpivotCategoryOption _category;
        private string _valueFieldAs;
        private string _outputAs;

        /// <summary>
        /// Read-only override: type cannot be changed and does not depend on any field set here.
        /// </summary>
        public override TransformType type => TransformType.Unpivot;

        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), new object[] { true })]
        [Validator(typeof(_StringArrayValidator), new object[] { true, false })]
        public override List<string> names
        {
            // The list is stored in ___names, which this class does not declare, so it lives in
            // the base's field.
            get { return ___names; }
            set
            {
                value = new _StringArrayValidator(true, false, false, true, true, (double?)null).validate(value, "", this);
                if ((object)___names != (object)value)
                    ___names = value;
            }
        }

        /// <summary>
        /// When read from a JSON object, category is built as _UnpivotCategoryOption; a JSON null
        /// is accepted as well.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { true, "_UnpivotCategoryOption" })]
        [Validator(typeof(_UnpivotCategoryOptionValidator), new object[] { true })]
        public IUnpivotCategoryOption category
        {
            get { return _category; }
            set
            {
                // The category passes through _UnpivotCategoryOptionValidator first, and the
                // result of that call is what gets compared and stored.
                value = new _UnpivotCategoryOptionValidator(true).validate(value, "", this);
                if ((object)_category != (object)value)
                    _category = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string valueFieldAs
        {
            get { return _valueFieldAs; }
            set
            {
                if (_valueFieldAs != value)
                    _valueFieldAs = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string outputAs
        {
            get { return _outputAs; }
            set
            {
                if (_outputAs != value)
                    _outputAs = value;
            }
        }

        public _UnpivotTransformOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Backing fields are set directly here, so these null defaults skip both validators.
            _category = null;
            valueFieldAs = null;
            ___names = null;
            outputAs = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
