/*
 * Represents a non-root node in a tree of hierarchical data points, taking its position from its
 * chain of parents. The path is the parent's path plus this node's key, built once and then
 * cached. The depth is one more than the parent's, and finding the root walks up the parents until
 * a root model is met. The aggregate value identifier is read from the root's plot encodings.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    //_HierarchicalPointDataModel
    public class _HierarchicalPointDataModel : _BaseHierarchicalPointDataModel, IHierarchicalPointData
    {
        /// <summary>
        /// Set on the first call to _path and never cleared, so a later change to the key or parent
        /// does not show in the path.
        /// </summary>
        private List<string> _path_cache;

        public override List<string> _path()
        {
            if (_path_cache == null)
            {
                var _path = new List<string>();

                _path.push(_getParent()._path().toArray());

                // A null key adds an empty string; for example, parent path [A] and a null key
                // give [A, ""], so the path length still equals the depth.
                _path.push(key == null ? "" : key.toString());

                _path_cache = _path;
            }

            return _path_cache;
        }

        public override string _valueDefinition()
        {
            return ((IIdentifierEncodingDefinition)_root()._plot()._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition())._getIdentifier();
        }

        public override int _depth()
        {
            return _getParent()._depth() + 1;
        }

        public override IRootHierarchicalPointData _root()
        {
            var p = _getParent();

            if (p is _HierarchicalPointDataModel)
            {
                return (p as _HierarchicalPointDataModel)._root();
            }

            if (p is _RootHierarchicalPointDataModel)
            {
                return p as _RootHierarchicalPointDataModel;
            }

            // Returned when a parent is neither a child model nor a root model.
            return null;
        }

        public _HierarchicalPointDataModel(string name, IBaseHierarchicalPointData parent, IAggregateValueEncodingDefinition valueDefinition, IDataSlices dataSlices, DataValueType key, DataValueType value, Dictionary<string, DataValueType> extendValues, _Map<string, DataValueType> aggregateValues)
            : base(name, parent, valueDefinition, dataSlices, key, value, extendValues, aggregateValues)
        {
        }
    }
}
