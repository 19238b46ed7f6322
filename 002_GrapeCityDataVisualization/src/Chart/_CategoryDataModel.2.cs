/*
 * Represents one node in a tree of category groups over data slices: each node holds a grouping
 * key, an optional parent, its own list of children, field definitions and optional aggregate
 * values. The constructor fixes the key, parent, definitions and aggregates, while children start
 * empty and are reached through the list returned by _getChildren. _getKeys derives the full key
 * path from the root by following parent links and caches it on the first call.
 */
namespace GrapeCity.DataVisualization.Chart
{
    
    
    
    
    
    
    
    public class _CategoryDataModel : _DataModel, ICategoryDataModel, IGrouping<GrapeCity.DataVisualization.Options.DataValueType>, ITreeNode<ICategoryDataModel>, IQueryInterface {
        
        private _Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValuesField;
        
        private System.Collections.Generic.List<IDataFieldDefinition> definitionsField;
        
        /// <summary>
        /// Cached key path from the root down to this node, built lazily by _getKeys and null until
        /// its first call.
        /// </summary>
        private System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys;
        
        private readonly System.Collections.Generic.List<ICategoryDataModel> children;
        
        private readonly ICategoryDataModel parent;
        
        private GrapeCity.DataVisualization.Options.DataValueType keyField;
        
        public _Map<string, GrapeCity.DataVisualization.Options.DataValueType> _aggregateValues {
            get {
                return this.aggregateValuesField;
            }
            private set {
                this.aggregateValuesField = value;
            }
        }
        
        public System.Collections.Generic.List<IDataFieldDefinition> _definitions {
            get {
                return this.definitionsField;
            }
            private set {
                this.definitionsField = value;
            }
        }
        
        /// <summary>
        /// aggregateValues defaults to null, so _aggregateValues stays null for nodes built without
        /// it.
        /// </summary>
        public _CategoryDataModel(GrapeCity.DataVisualization.Options.DataValueType key, IDataSlices dataSlices, ICategoryDataModel parent, System.Collections.Generic.List<IDataFieldDefinition> definitions, _Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValues = null) : 
                base(dataSlices) {
            this.key = key;
            this.children = new System.Collections.Generic.List<ICategoryDataModel>();
            this.parent = parent;
            this._aggregateValues = aggregateValues;
            this._definitions = definitions;
        }
        
        public System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _getKeys() {
            if ((this.keys == null)) {
                ICategoryDataModel curr = this;
                this.keys = new System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType>();
                while ((curr != null)) {
                    // Prepending each ancestor's key puts the root first: for a root keyed A, a
                    // child B and this node C, the list ends as [A, B, C].
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<GrapeCity.DataVisualization.Options.DataValueType>(this.keys, new GrapeCity.DataVisualization.Options.DataValueType[] { curr.key });
                    curr = curr._getParent();
                }
            }
            return this.keys;
        }
        
        /// <summary>
        /// Returns the stored list itself, so items that callers add become this node's children.
        /// </summary>
        public System.Collections.Generic.List<ICategoryDataModel> _getChildren() {
            return this.children;
        }
        
        public ICategoryDataModel _getParent() {
            return this.parent;
        }
        
        public GrapeCity.DataVisualization.Options.DataValueType key {
            get {
                return this.keyField;
            }
            private set {
                this.keyField = value;
            }
        }
        
        public IQueryInterface queryInterface(string name) {
            // Only an empty name yields this object; any other name gives null.
            if ((name == string.Empty)) {
                return this;
            }
            return null;
        }
    }
}
