/*
 * A group label on a line axis that shows template text only on category scales, hashes its key
 * list into an identity, and gathers the related models of all its children in place of its own.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
  public class _LineAxisGroupLabelView : _CartesianAxisLabelView {
    public _LineAxisGroupLabelView(IAxisView axisView, string label, GrapeCity.DataVisualization.Options.DataValueType value, List<GrapeCity.DataVisualization.Options.DataValueType> keys, List<string> wordSeparators=null):base(axisView, label, value, keys, wordSeparators) {
    }

    public override string label
    {
      get
      {
        // On other scale types, or when the template gives null, the stored label is returned as
        // is; a non-null template also overwrites the stored label.
        if(_getAxisView()._getScaleType() == ScaleType.category) {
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
      // Joining with a NUL character keeps key lists such as "a","bc" and "ab","c" apart, since
      // they become "a\0bc" and "ab\0c" before hashing.
      var tuple = _keys.join("\0");
      return _Utility._hashCode("_LineAxisGroupLabelView" + tuple);
    }
    public override List<IViewModel> relatedModels() {
      var ret = new List<IViewModel>(){};
      foreach(var child in _getChildren()) {
        foreach(var m in child.relatedModels()) {
          ret.push(m);
        }
      }
      return ret;
    }
  }
}
