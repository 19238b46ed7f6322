/*
 * Decides whether a data point's detail key is among a configured set of overlay detail keys. The
 * plugin serves as its own policy builder and as the policy itself. It is found through
 * queryInterface by name. The constructor fixes its name, type and zero priority.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class CompatibleOverlayDetailKeyPlugin:IOverlayDetailKeyPolicyBuilder,IQueryInterface,IOverlayDetailKeyPolicy,IPlugin
  {
    public CompatibleOverlayDetailKeyPlugin()
    {
      this.name = "compatible_overlay_detail_key";
      this.type = "overlay_detail_key";
      this.priority = 0.0;
    }

    public IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy()
    {
      return (IOverlayDetailKeyPolicy) this;
    }

    /// <summary>
    /// A null collection matches every value, and a null value matches nothing. Each entry is tried
    /// in turn, and the first match returns true.
    /// </summary>
    public bool _containsDetailKey(List<GrapeCity.DataVisualization.Options.DataValueType> detailKeyCollection,IDetailValue detailValue)
    {
      if (detailKeyCollection == null)
        return true;
      if (detailValue == null)
        return false;
      using (List<GrapeCity.DataVisualization.Options.DataValueType>.Enumerator enumerator = detailKeyCollection.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          GrapeCity.DataVisualization.Options.DataValueType current = enumerator.Current;
          // The first test uses the shared option-equality helper.
          if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), current))
            return true;
          GrapeCity.DataVisualization.Options.DataValueType dataValueType = detailValue._key();
          // A null entry in the configuration also accepts a key equal to true.
          if (current == (GrapeCity.DataVisualization.Options.DataValueType) null)
          {
            if (dataValueType == (GrapeCity.DataVisualization.Options.DataValueType) true)
              return true;
          }
          // The last test compares the entry with the non-null key joined to an empty string
          // through the type's + operator.
          if (!(dataValueType == (GrapeCity.DataVisualization.Options.DataValueType) null) && current == (GrapeCity.DataVisualization.Options.DataValueType) (dataValueType + (GrapeCity.DataVisualization.Options.DataValueType) ""))
            return true;
        }
        return false;
      }
    }

    public string name { get; private set; }
    public string type { get; private set; }
    public double priority { get; private set; }

    /// <summary>
    /// Returns the plugin itself for three names only, and null for any other name.
    /// </summary>
    public IQueryInterface queryInterface(string name)
    {
      if (name == "overlay_detail_key_policy_builder" || name == "plugin" || name == "query_interface")
      {
        return (IQueryInterface) this;
      }
      return (IQueryInterface) null;
    }
  }
}
