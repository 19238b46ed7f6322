/*
 * Provides shared comparer instances for field definitions: one for single definitions and one for
 * arrays that is built on top of it.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _DataFieldDefinitionEqualityComparer : _ObjectEqualityComparer<IDataFieldDefinition>
  {
    public static readonly _DataFieldDefinitionEqualityComparer _dataFieldDefinitionEqualityComparer = new _DataFieldDefinitionEqualityComparer();

    /// <summary>
    /// Static initializers run in textual order, so this must stay below the single comparer it
    /// wraps or it would receive null.
    /// </summary>
    public static readonly _ArrayEqualityComparer<IDataFieldDefinition> _dataFieldDefinitionArrayEqualityComparer = new _ArrayEqualityComparer<IDataFieldDefinition>(_dataFieldDefinitionEqualityComparer);
  }
}
