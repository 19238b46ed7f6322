/*
 * Represents one node in a tree of query groups: a grouping key, the item slices under it, its
 * parent, its children and its field definitions. The child list starts empty and _getChildren
 * returns the list itself, so adding to that list adds children to this node. The item map also
 * starts empty and is filled by whatever uses the group.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGrouping : IQueryGrouping, ITreeNode<IQueryGrouping>, IGrouping<DataValueType>
    {

        public DataValueType key { get; private set; }

        public _Map<string, DataValueType> item { get; private set; }

        public List<IDataFieldDefinition> definitions { get; private set; }

        public _ItemsQueryGrouping(
             DataValueType key,
             IItemsDataSlices dataSlices,
             IQueryGrouping parent,
             List<IDataFieldDefinition> definitions)
        {
            this.key = key;
            this.dataSlices = dataSlices;
            _children = new List<IQueryGrouping>();
            this.definitions = definitions;
            _parent = parent;
            item = new _Map<string, DataValueType>();
        }

        /// <summary>
        /// Returns the same object as _getDataSlices, typed as the general IDataSlices interface.
        /// </summary>
        public IDataSlices _dataSlices
        {
            get { return dataSlices; }
        }

        private readonly IItemsDataSlices dataSlices;

        private readonly List<IQueryGrouping> _children;

        /// <summary>
        /// The parent is stored exactly as passed to the constructor, so it can be null.
        /// </summary>
        private readonly IQueryGrouping _parent;

        public List<IQueryGrouping> _getChildren()
        {
            return _children;
        }

        public IQueryGrouping _getParent()
        {
            return _parent;
        }

        public IItemsDataSlices _getDataSlices()
        {
            return dataSlices;
        }
    }
}
