/*
 * Draws reference lines over stock plots by adapting the Cartesian reference line overlay. Data is
 * sliced per series by the stock slicer, and values are read by the stock point extractor. Value
 * fields are filtered either against the option's field setting or against the HLOC field names.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ReferenceLineStockOverlayView<TOwnerView,TOption,TDefinition> : _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition> where TOwnerView : class, IStockPlotView where TOption : class, IReferenceLineOverlayOption where TDefinition: class, IOverlayDefinition, IWithOption<TOption>
    {

        public _ReferenceLineStockOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
        }

        /// <summary>
        /// Palette colors apply only when the option gives neither a stroke style nor legend text.
        /// </summary>
        protected override bool _shouldApplyColorFromPalette()
        {
            var options = (IReferenceLineOverlayOption)_getOption();
            return options.style?.stroke == null && options.legendText == null;
        }

        protected override List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            // The third slicer argument is true when the option has no value set.
            return new _StockOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), DetailLevel.Series, _getOption().value == null).asArray();
        }

        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _StockPointDataExtractor.extract((ICartesianPlotView)_owner,slice, slice._valueField());
        }

        /// <summary>
        /// Every slice passes this filter.
        /// </summary>
        protected override bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            return true;
        }
        /// <summary>
        /// Returns false for a slice without a value field. When the option names fields, the
        /// result is true only for a field not found among them. Otherwise a field outside the HLOC
        /// names, such as "volume", gives true at once, and an HLOC name is checked against the
        /// definition's field list.
        /// </summary>
        protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var field = slice._valueField();
            var option = (IReferenceLineOverlayOption)_getOption();
            if (field != null)
            {
                if (option.field == null)
                {
                    if (!_isHlocValueEncodingField(field))
                    {
                        return true;
                    }
                    else
                    {
                        var dv =(IHlocStockValueEncodingDefinition)valueDefinition;
                        return _hlocValueEncodingDefinitionFields(dv).indexOf(field) < 0;
                    }
                }
                else
                {
                    return (option.field.indexOf(field) < 0);
                }
            }
            else
            {
                return false;
            }
        }
        private bool _isHlocValueEncodingField(string fieldName)
        {
            // Anchored at both ends, so only these eight exact names match, not longer names that
            // merely contain them.
            return new RegExp("^(high|highPrice|low|lowPrice|close|closePrice|open|openPrice)$").test(fieldName);
        }
        /// <summary>
        /// Lists the names in the order high, low, open, close, skipping any whose field definition
        /// is null.
        /// </summary>
        private List<string> _hlocValueEncodingDefinitionFields(
          IHlocStockValueEncodingDefinition valueEncodingDefinition
        )
        {
            var result = new List<string>();
            if (valueEncodingDefinition._highFieldDefinition != null)
            {
                result.push("highFieldDefinition");
            }
            if (valueEncodingDefinition._lowFieldDefinition != null)
            {
                result.push("lowFieldDefinition");
            }
            if (valueEncodingDefinition._openFieldDefinition != null)
            {
                result.push("openFieldDefinition");
            }
            if (valueEncodingDefinition._closeFieldDefinition != null)
            {
                result.push("closeFieldDefinition");
            }
            return result;
        }

    }
}
