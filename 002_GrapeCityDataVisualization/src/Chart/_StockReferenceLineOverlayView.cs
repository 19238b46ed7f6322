/*
 * Draws reference lines over stock plots. Group data is sliced with the stock slicer, and each
 * slice's points are read with the stock extractor. _valueFieldFilter then decides which value
 * fields a line covers. It uses the option's explicit field list when one is given. Otherwise it
 * accepts y-like fields plus the high, low, open and close fields that the HLOC encoding defines.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _StockReferenceLineOverlayView : _ReferenceLineCartesianOverlayView
  {
    public _StockReferenceLineOverlayView(ICartesianPlotView ownerView, IReferenceLineDefinition definition) : base(ownerView, definition)
    {}

    /// <summary>
    /// A stroke set in the style always wins. The palette color applies only when there is no
    /// stroke and legend text is present.
    /// </summary>
    protected override bool _shouldApplyColorFromPalette()
    {
      var option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
      if (option.style != null && option.style.stroke != null)
        return false;
      return option.legendText != null;
    }

    protected override List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
    {
      // The slicer works at the overlap-points detail level, and its final flag is true only when
      // the option's value is null.
      return new _StockOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), DetailLevel._ShowOverlapPoints,
        _referenceLineOverlayDefinition()._getReferenceLineOverlayOption().value == null).asArray();
    }

    protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
    {
      return _StockPointDataExtractor.extract(_owner, slice, slice._valueField());
    }

    protected override bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
    {
      // Every slice passes this filter, so only the value-field filter narrows slices.
      return true;
    }

    protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
    {
      var valueField = slice._valueField();
      var option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();

      // A slice without a value field is always excluded.
      if (valueField != null)
      {
        if (option.field == null)
        {
          if (_isYFields(valueField))
            return true;

          var hlocDef = valueDefinition as IHlocStockValueEncodingDefinition;
          // Example: with no field option, "_close" passes when a close definition exists, while
          // "volume" fails both tests.
          return _getHlocFields(hlocDef).indexOf(valueField) >= 0;
        }

        return option.field.indexOf(valueField) >= 0;
      }

      return false;
    }

    private bool _isYFields(string valueField)
    {
      // Matches "y" or "_y" followed by word characters, e.g. "y", "y1", "_y_2"; "high" does not
      // match.
      return new RegExp("^_?y[_\\d\\w]*$", "").test(valueField);
    }

    /// <summary>
    /// Only present definitions contribute names, in high, low, open, close order. Open and close
    /// use the underscore-prefixed names "_open" and "_close".
    /// </summary>
    private List<string> _getHlocFields(IHlocStockValueEncodingDefinition valueDefinition)
    {
      var res = new List<string>();
      if (valueDefinition._highFieldDefinition != null)
        res.push("high");

      if (valueDefinition._lowFieldDefinition != null)
        res.push("low");

      if (valueDefinition._openFieldDefinition != null)
        res.push("_open");

      if (valueDefinition._closeFieldDefinition != null)
        res.push("_close");

      return res;
    }
  }
}
