/*
 * Represents one node of a category tree built over data slices. Each node holds its own key, a
 * parent link, a child list and optional aggregate values looked up by string. The full key path
 * from the root down to the node is built on first request by walking parent links, and is then
 * cached.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 嵌套数据模型
    /// </summary>
    public class _CategoryDataModel : _DataModel, ICategoryDataModel, IGrouping<DataValueType>, ITreeNode<ICategoryDataModel>, IQueryInterface
    {
        #region 属性
        public _Map<string, DataValueType> _aggregateValues { get; private set; }

        public List<IDataFieldDefinition> _definitions { get; private set; }
        #endregion

        #region 成员
        List<DataValueType> _keys;

        /// <summary>
        /// Created empty in the constructor; children are added by callers through the list
        /// returned from _getChildren, since no other member writes to it.
        /// </summary>
        readonly List<ICategoryDataModel> _children;

        readonly ICategoryDataModel _parent;
        #endregion

        #region 构造

        public _CategoryDataModel(
            DataValueType key,
            IDataSlices dataSlices,
            ICategoryDataModel parent,
            List<IDataFieldDefinition> definitions,
            _Map<string, DataValueType> aggregateValues = null
        ) : base(dataSlices)
        {

            this.key = key;
            _definitions = definitions;
            // Stays null when the caller omits the argument.
            _aggregateValues = aggregateValues;

            this._parent = parent;
            this._children = new List<ICategoryDataModel>();
        }
        #endregion

        #region IGrouping实现
        /// <summary>
        /// Walks upward through _getParent, prepending each key, so the result is ordered root
        /// first; for example, a node with key B under root A yields [A, B]. Later calls return the
        /// same cached list by reference.
        /// </summary>
        public List<DataValueType> _getKeys()
        {
            if (this._keys == null)
            {
                this._keys = new List<DataValueType>();
                ICategoryDataModel current = this;
                while (current != null)
                {
                    this._keys.unshift(current.key);
                    current = current._getParent();
                }
            }
            return this._keys;
        }
        #endregion

        #region ITreeNode<ICategoryDataModel>实现
        public List<ICategoryDataModel> _getChildren()
        {
            return this._children;
        }

        public DataValueType key { get; private set; }

        public ICategoryDataModel _getParent()
        {
            return this._parent;
        }
        #endregion

        #region IQueryInterface
        public IQueryInterface queryInterface(string name)
        {
            // Only this exact name matches; any other name, including null, yields null.
            if(name == "_CategoryDataModel")
            {
                return this;
            }

            return null;
        }
        #endregion
    }
}
