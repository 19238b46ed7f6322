/*
 * Holds one node of a grouping tree: the group key, the data slices of its rows, the field
 * definitions, its parent and its children. Its item map starts empty, and the query fills it with
 * aggregate and first values per field. _getChildren returns the list itself, so child nodes are
 * added by changing that list.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGrouping : IQueryGrouping, ITreeNode<IQueryGrouping>, IGrouping<DataValueType>
    {
        public DataValueType key { get; private set; }

        public _Map<string, DataValueType> item { get; private set; }

        public List<IDataFieldDefinition> definitions { get; private set; }

        private readonly _ItemsDataSlices _itemsDataSlices = default;

        private readonly List<IQueryGrouping> _children = default;

        /// <summary>
        /// Top-level groupings built by the query are given a null parent.
        /// </summary>
        private readonly IQueryGrouping _parent = default;

        public IDataSlices _dataSlices
        {
            get
            {
                return _itemsDataSlices;
            }
        }

        public _ItemsQueryGrouping(DataValueType key, _ItemsDataSlices dataSlices, IQueryGrouping parent, List<IDataFieldDefinition> definitions)
        {
            this.key = key;
            this.definitions = definitions;
            item = new _Map<string, DataValueType>();
            _itemsDataSlices = dataSlices;
            _children = new List<IQueryGrouping>();
            _parent = parent;
        }

        public List<IQueryGrouping> _getChildren()
        {
            return _children;
        }

        public IQueryGrouping _getParent()
        {
            return _parent;
        }

        public _ItemsDataSlices _getDataSlices()
        {
            return _itemsDataSlices;
        }
    }
}
