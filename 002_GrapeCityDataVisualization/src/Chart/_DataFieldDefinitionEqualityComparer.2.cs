/*
 * Holds shared comparers for data field definitions, both for single items and for arrays.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _DataFieldDefinitionEqualityComparer : _ObjectEqualityComparer<IDataFieldDefinition>
  {
    public static readonly _DataFieldDefinitionEqualityComparer _dataFieldDefinitionEqualityComparer = new ();

    /// <summary>
    /// Static initializers run in textual order, so this field must stay below the single-item
    /// comparer, or it would receive null.
    /// </summary>
    public static readonly _ArrayEqualityComparer<IDataFieldDefinition> _dataFieldDefinitionArrayEqualityComparer =
      new (_dataFieldDefinitionEqualityComparer);
  }
}
