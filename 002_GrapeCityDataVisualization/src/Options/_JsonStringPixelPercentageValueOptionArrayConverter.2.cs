/*
 * Reads an array of pixel-or-percentage values. Each item goes to a
 * _JsonStringPixelPercentageValueOptionConverter built from the settings stored here. The same
 * settings also build the item schema. The fields only carry the constructor arguments through to
 * that item converter. The default upper bound here is null, and it is always passed on
 * explicitly, so the item converter's own default of 1 never applies through this class.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IValueOption[]转换器PixelPercentage类型
    /// </summary>
    public class _JsonStringPixelPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Decides whether the item converter accepts an empty string as an item.
        /// </summary>
        private readonly Boolean _acceptEmptyString;
        /// <summary>
        /// The two bounds and the two closure flags reach _parseStringPixelPercentageValueOption
        /// unchanged through the item converter.
        /// </summary>
        private readonly Double? _minPercentage;
        private readonly Double? _maxPercentage;
        private readonly Boolean _leftClose;
        private readonly Boolean _rightClose;

        /// <inheritdoc />
        public _JsonStringPixelPercentageValueOptionArrayConverter(bool strictMode, bool acceptNullItem = true, bool acceptEmptyString = true, double? minPercentage = 0, double? maxPercentage = null, bool leftClose = true, bool rightClose = false) : base(strictMode, acceptNullItem)
        {
            _acceptEmptyString = acceptEmptyString;
            _minPercentage = minPercentage;
            _maxPercentage = maxPercentage;
            _leftClose = leftClose;
            _rightClose = rightClose;
        }

        /// <inheritdoc />
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // A null JSON value is rejected whatever the mode.
            if (!json._isNull())
            {
                var strictMode = context._strictMode;
                // Both null and false strictness accept any non-null value without checking its
                // items; only true runs the base array validation.
                if (strictMode == null)
                    return true;
                else if (strictMode == false)
                    return true;

                return base._canConvert(json, context);
            }
            return false;
        }

        /// <inheritdoc />
        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            // Builds a new item converter on each call, using the current settings.
            return new _JsonStringPixelPercentageValueOptionConverter(_strictMode, _acceptEmptyString, _minPercentage, _maxPercentage, _leftClose, _rightClose) as IJsonDeserializerConverter<IValueOption>;
        }

        /// <inheritdoc />
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonStringPixelPercentageValueOptionConverter(_strictMode, _acceptEmptyString, _minPercentage, _maxPercentage, _leftClose, _rightClose)._getJsonSchemaDescription();
        }
    }
}
