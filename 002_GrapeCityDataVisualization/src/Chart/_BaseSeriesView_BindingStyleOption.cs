/*
 * Builds and exposes the series' own style models and turns rule-action values into colors. The
 * selected and unselected models start from the definition's config style and then overlay the
 * plot config style, which takes priority. Each internal accessor returns its model only when that
 * model exists and reports a change, so an untouched model counts as no style when the merged
 * options are built. _getColor accepts color objects, strings and JSON elements.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>
    {
        /// <summary>
        /// Created lazily by the style getter through _createStyleModel.
        /// </summary>
        _DataPointStyleOptionModel _dataPointStyleOptionModel;
        /// <summary>
        /// Created lazily by the selectedStyle and unselectedStyle getters.
        /// </summary>
        _DataPointSelectionStyleOptionModel _selectedStyleModel;
        _DataPointSelectionStyleOptionModel _unselectedStyleModel;

        IColor _explicitlySetSeriesColor/* null as no color set*/;

        protected virtual _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(null);
        }

        /// <summary>
        /// Returns null when style was never read or nothing on it changed, which lets
        /// _buildDataPointStyleOption skip this layer.
        /// </summary>
        public IDataPointStyleOption _getInternalSeriesStyleOption()
        {
            if (_dataPointStyleOptionModel != null && _dataPointStyleOptionModel._isChanged())
                return _dataPointStyleOptionModel;

            return null;
        }

        protected _DataPointSelectionStyleOptionModel _createSelectedStyleModel()
        {
            // The definition's config style is the base, and the plot config style is merged over
            // it next.
            var dataPointSelectionStyleOptionModel = new _DataPointSelectionStyleOptionModel(this._getDefinition()._getDvConfigOption().selectedStyle);

            //plot current level has higher priority than definition current level
            dataPointSelectionStyleOptionModel._mergeToInternalSelectionStyleOption(this._getDefinition()._plotConfigOption.selectedStyle);

            return dataPointSelectionStyleOptionModel;
        }

        protected ISelectionStyleOption _internalSelectedStyle()
        {
            if (_selectedStyleModel != null && _selectedStyleModel._isChanged())
                return _selectedStyleModel;

            return null;
        }

        protected _DataPointSelectionStyleOptionModel _createUnselectedStyleModel()
        {
            var dataPointSelectionStyleOptionModel = new _DataPointSelectionStyleOptionModel(this._getDefinition()._getDvConfigOption().unselectedStyle);

            dataPointSelectionStyleOptionModel._mergeToInternalSelectionStyleOption(this._getDefinition()._plotConfigOption.unselectedStyle);

            return dataPointSelectionStyleOptionModel;
        }

        protected ISelectionStyleOption _internalUnselectedStyle()
        {
            if (_unselectedStyleModel != null && _unselectedStyleModel._isChanged())
                return _unselectedStyleModel;

            return null;
        }

        /// <summary>
        /// Returns null for null input. Color objects pass through unchanged. A string that does
        /// not parse as a color option throws OptionError. A JsonElement that the object color
        /// converter cannot read yields null, and any other type throws.
        /// </summary>
        IColor _getColor(object obj)
        {
            if (obj == null)
                return null;

            if (
                obj is ICssColor || 
                obj is ILinearGradientColor ||
                obj is IRadialGradientColor ||
                obj is IPatternColor
                )
            {
                return obj as IColor;
            }

            if (_Utility._anyObjectIsString(obj))
            {
                var option = _ColorOptionConverterUtility._toColorOptionFromString(_Utility._anyObjectToString(obj), null);
                if (option != null)
                    return _OptionUtility._colorFromOption(option);

                throw new OptionError(ErrorCode.Color_Resolve_Error, obj);
            }

            if (obj is JsonElement)
            {
                var element = (JsonElement)obj;

                // A new converter and deserializer context are made on each call, so nothing is
                // shared between conversions.
                var objectColorOptionConverter = new _JsonObjectColorOptionConverter(true);

                var deserializerContext = new _JsonDeserializerContext(null);

                if (objectColorOptionConverter._canConvert(element, deserializerContext))
                {
                    var option = objectColorOptionConverter._fromJson(element, deserializerContext);

                    return _OptionUtility._colorFromOption(option);
                }

                return null;
            }

            throw new OptionError(ErrorCode.Color_Resolve_Error, obj);
        }
    }
}
