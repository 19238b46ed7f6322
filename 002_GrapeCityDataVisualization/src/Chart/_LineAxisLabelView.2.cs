/*
 * A single tick label on a line axis that stores its tick position, switches to template text on
 * ordinal scales when the tick has a value, hashes keys, value and label into an identity, and can
 * draw itself inside a clipping region.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
  public class _LineAxisLabelView : _CartesianAxisLabelView, ILineAxisLabelView {
    double _tick;
    public double tick {
      get {
        return _tick;
      }
      private set {
        _tick=value;
      }
    }
    public _LineAxisLabelView(IAxisView axisView, string label, double tick, GrapeCity.DataVisualization.Options.DataValueType value, List<GrapeCity.DataVisualization.Options.DataValueType> keys, List<string> wordSeparators=null):base(axisView, label, value, keys, wordSeparators) {
      this.tick = tick;
    }
    public override string label
    {
      get
      {
        var axisView = _getAxisView();
        // Both conditions must hold; otherwise the stored label is kept, and a non-null template
        // replaces it for later reads too.
        if(axisView._getScaleType() == ValueScaleType.Ordinal && _isTickHasValue(tick, axisView)) {
          var template = _getLabelFromTemplate();
          if(template != null) {
            _label = template;
          }
        }
        return _label;
      }
    }

    protected override string _createIdentityContent()
    {
      DataValueType tuple = _keys.join("\0");
      // The identity reads the label property, so on ordinal scales it depends on the template
      // text as well as on the keys and value.
      return _Utility._hashCode(tuple+value+label);
    }

    IRegion _clipping;

    public void _setClipping(IRegion clipping) {
      _clipping=clipping;
    }

    /// <summary>
    /// Calls the base drawing directly, so the clipping check in the override is not entered again.
    /// </summary>
    void _drawViewCore(IRender render, IRenderContext context) {
      base._drawView(render, context);
    }

    protected override void _drawView(IRender render, IRenderContext context) {
      if(_clipping != null) {
        // With a clipping region set, drawing is wrapped in a group clipped to it, and the base
        // drawing runs on the render that the group passes to the callback.
        render.drawGroup(null, _clipping, null, a=>_drawViewCore(a, context));
      }
      else {
        _drawViewCore(render, context);
      }
    }
  }
}
