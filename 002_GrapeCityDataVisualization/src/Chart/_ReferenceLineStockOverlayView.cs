/*
 * Reference line overlay view specialized for stock plots. It replaces the cartesian slicing and
 * extraction steps with stock-aware ones and decides which value fields a line applies to. Slices
 * come from _StockOverlayDataSlicer at group detail level, and points are extracted with
 * _StockPointDataExtractor using each slice's value field. When the option names no field, only
 * close-price style fields qualify. When it names fields, a slice qualifies only if its field is
 * among them. Palette color is applied only when no stroke is set and a legend text exists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    /*_ts GrapeCity.DataVisualization.Chart._ReferenceLineStockOverlayView*/
    public class _ReferenceLineStockOverlayView<TOwnerView, TOption, TDefinition> : _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, IStockPlotView
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ReferenceLineStockOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        {
        }

        /*_sourceFile C2VisNet/_Plot/_Overlay/_StockReferenceLineOverlayView.ts*/
        /*_ts protected*/
        protected override bool _shouldApplyColorFromPalette()
        {
            /*_ts const option*/
            var option = (IReferenceLineOverlayOption)_getOption();

            // An explicit stroke takes precedence, so the palette is skipped.
            if (option.style != null &&
                option.style.stroke != null)
            {
                return false;
            }

            // A missing legend text also turns off palette coloring, even when no stroke is set.
            if (option.legendText == null)
                return false;

            return true;
        }

        /*_ts protected*/
        protected override List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            /*_ts const dataSlicer*/
            var dataSlicer = new _StockOverlayDataSlicer();

            // The third argument is true only when the option's value is null. asArray converts
            // the slicer result into the List this override must return.
            return dataSlicer._slice(overlayGroupView._getCartesianGroupView(), DetailLevel.Group, _getOption().value == null).asArray();
        }

        /*_ts protected*/
        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            // Points are extracted for the owning stock plot view, using the slice's own value
            // field name.
            return _StockPointDataExtractor.extract(_owner, slice, slice._valueField());
        }

        /*_ts protected*/
        protected override bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            // Every slice passes this filter regardless of its detail key.
            return true;
        }

        /*_ts protected*/
        protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            /*_ts const sliceValueField*/
            var sliceValueField = slice._valueField();

            /*_ts const option*/
            var option = (IReferenceLineOverlayOption)_getOption();

            // With no configured field, a slice qualifies if its field name contains "close" or
            // equals one of the names derived from the HLOC definition.
            if (sliceValueField != null && option.field == null)
            {
                if (this.isClosePrice(sliceValueField))
                    return true;

                /*_ts const hlocValueDefinition*/
                var hlocValueDefinition = valueDefinition as IHlocStockValueEncodingDefinition;

                return this.getClosePriceFieldNames(hlocValueDefinition).indexOf(sliceValueField) >= 0;
            }
            else if (sliceValueField != null && option.field != null && option.field.indexOf(sliceValueField) >= 0)
            {
                return true;
            }

            return false;
        }


        /*_ts private*/
        private bool isClosePrice(/*_ts string*/string fieldName)
        {
            // The pattern is unanchored and case-insensitive, so "Close", "AdjClose" and
            // "closePrice" all match.
            if (new RegExp("close.*", "i").test(fieldName))
                return true;

            return false;
        }

        /*_ts private*/
        private List<string> getClosePriceFieldNames(/*_ts IHlocStockValueEncodingDefinition*/IHlocStockValueEncodingDefinition valueDefinition)
        {
            /*_ts const result*/
            var result = new List<string>();

            if (valueDefinition._highFieldDefinition != null)
            {
                result.push(_TrendlineOverlayConstants._extractDataName_HighLow);
            }

            if (valueDefinition._lowFieldDefinition != null)
            {
                result.push(_TrendlineOverlayConstants._extractDataName_LowHigh);
            }

            if (valueDefinition._openFieldDefinition != null)
            {
                result.push(_TrendlineOverlayConstants._extractDataName_OpenClose);
            }

            if (valueDefinition._closeFieldDefinition != null)
            {
                result.push(_TrendlineOverlayConstants._extractDataName_CloseOpen);
            }

            return result;
        }
    }
}
