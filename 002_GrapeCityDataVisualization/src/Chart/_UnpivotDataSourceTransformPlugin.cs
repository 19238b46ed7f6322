/*
 * Turns a wide items data source into a long one: each item is split into one row per selected
 * category column. The new rows are registered as an extra data source in the dictionary.
 * transform resolves the single input data source and skips empty unnamed sources. It then works
 * out the category columns and the two new field names (rejecting clashes), reshapes the items and
 * builds a schema over the new rows. One shared instance is created through the private
 * constructor and exposed as _defaultPlugin. Its name, type and priority are fixed at
 * construction.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _UnpivotDataSourceTransformPlugin : IDataSourceTransform, IQueryInterface, IPlugin {
        private string _name;
        private string _type;
        private double _priority;
        public void transform(global::GrapeCity.DataVisualization.Chart.IDataSourceDictionary dataSourceDictionary, global::GrapeCity.DataVisualization.Options.ITransformOption option, global::GrapeCity.DataVisualization.Chart.IDateParser dateParser, global::GrapeCity.DataVisualization.Chart.PluginCollection pluginCollection = null) {
            // Acts only on unpivot options, and only when the dictionary can supply a default data
            // source; in any other case the dictionary is left unchanged.
            if (option is global::GrapeCity.DataVisualization.Options.IUnpivotTransformOption) {
                if (dataSourceDictionary is global::GrapeCity.DataVisualization.Chart.IDataSourceDictionaryWithDefaultDataSource) {
                    global::GrapeCity.DataVisualization.Options.IUnpivotTransformOption _unpivotOption = (option as global::GrapeCity.DataVisualization.Options.IUnpivotTransformOption);
                    global::GrapeCity.DataVisualization.Chart.IDataSourceDictionaryWithDefaultDataSource _dataSourceDictionaryWithDefaultDataSource = (dataSourceDictionary as global::GrapeCity.DataVisualization.Chart.IDataSourceDictionaryWithDefaultDataSource);
                    string _inputDataSourceName = this._getInputDataSourceName(_unpivotOption.names);
                    // Stops when the resolved name is the empty string and no registered data
                    // source has a schema with that empty name.
                    if (_inputDataSourceName == "" && _Utility._find(_dataSourceDictionaryWithDefaultDataSource._getDataSources(), (global::GrapeCity.DataVisualization.Chart.IDataSource ds) => (_inputDataSourceName == ds._schema._name)) == null) {
                        return;
                    }
                    global::GrapeCity.DataVisualization.Chart.IDataSource _inputDataSource = _dataSourceDictionaryWithDefaultDataSource._getDataSource(_inputDataSourceName);
                    // Only items-based data sources are reshaped; other kinds of data source
                    // produce no output.
                    if (_inputDataSource is global::GrapeCity.DataVisualization.Chart.IItemsDataSource) {
                        global::GrapeCity.DataVisualization.Chart.IItemsDataSource _itemsDataSource = (_inputDataSource as global::GrapeCity.DataVisualization.Chart.IItemsDataSource);
                        if (this._isEmptyUnnamedDataSource(_itemsDataSource, _dataSourceDictionaryWithDefaultDataSource)) {
                            return;
                        }
                        global::GrapeCity.DataVisualization.Options.IUnpivotCategoryOption _categoryDef = _unpivotOption.category;
                        var _categoryNames = this._getCategoryNames(_categoryDef, _inputDataSource);
                        // The category field name comes from category.fieldAs and the value field
                        // name from valueFieldAs. Both are checked against the input schema and
                        // throw if they already exist.
                        var _valueFieldName = this._getCategoryFieldName(_categoryDef, _inputDataSource);
                        var _outputDataSourceName = this._getValueFieldName(_unpivotOption, _inputDataSource);
                        var _items = this._unpivotItems(_itemsDataSource._items, _categoryNames, _valueFieldName, _outputDataSourceName);
                        var _outputDataSourceItems = _items;
                        // The output takes its name from outputAs but reuses the input's data
                        // source definition.
                        string _outputDataSourceDefinitionName = _unpivotOption.outputAs;
                        var _outputDataSource = this._createOutputDataSource(_inputDataSource._getDataSourceDefinition(), _outputDataSourceDefinitionName, _outputDataSourceItems, dateParser, pluginCollection);
                        _dataSourceDictionaryWithDefaultDataSource._add(_outputDataSource);
                    }
                }
            }
        }
        /// <summary>
        /// With no "from" list, every schema field becomes a category. Otherwise only listed names
        /// present in the schema are kept. For example, from [q1, qX] over fields [region, q1, q2]
        /// gives [q1]. Filtering can leave an empty list, which makes _unpivotItems copy items
        /// unchanged.
        /// </summary>
        private global::System.Collections.Generic.List<string> _getCategoryNames(global::GrapeCity.DataVisualization.Options.IUnpivotCategoryOption categoryOption, global::GrapeCity.DataVisualization.Chart.IDataSource dataSource) {
            System.Collections.Generic.List<string> _fieldNames = dataSource._schema._getFieldNames();
            System.Collections.Generic.List<string> _categories = categoryOption.from;
            if (_categories == null || _categories.Count == 0) {
                return _fieldNames;
            }
            return global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter<string>(_categories, (c) => (global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<string>(_fieldNames, c) > -1));
        }
        /// <summary>
        /// Throws UnpivotedFieldNameExist when fieldAs names an existing schema field, because the
        /// new category column would overwrite that field's values in every row.
        /// </summary>
        private string _getCategoryFieldName(global::GrapeCity.DataVisualization.Options.IUnpivotCategoryOption categoryOption, global::GrapeCity.DataVisualization.Chart.IDataSource dataSource) {
            string _valueFieldName = categoryOption.fieldAs;
            if (global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.some<string>(dataSource._schema._getFieldNames(), (fieldName) => (_valueFieldName == fieldName))) {
                throw new global::GrapeCity.DataVisualization.Chart.RuntimeError(global::GrapeCity.DataVisualization.Chart.ErrorCode.UnpivotedFieldNameExist, _valueFieldName, "");
            }
            return _valueFieldName;
        }
        /// <summary>
        /// The value field must differ from the input fields and also from the new category field.
        /// The category name is appended to the candidate list before checking, so fieldAs equal to
        /// valueFieldAs also throws, with "valueFieldAs" passed to the error.
        /// </summary>
        private string _getValueFieldName(global::GrapeCity.DataVisualization.Options.IUnpivotTransformOption unpivotOption, global::GrapeCity.DataVisualization.Chart.IDataSource dataSource) {
            string _categoryFieldName = unpivotOption.category.fieldAs;
            string _valueFieldName = unpivotOption.valueFieldAs;
            System.Collections.Generic.List<string> _fieldNames = dataSource._schema._getFieldNames();
            global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<string>(_fieldNames, _categoryFieldName);
            if (global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.some<string>(_fieldNames, (fieldName) => (_valueFieldName == fieldName))) {
                throw new global::GrapeCity.DataVisualization.Chart.RuntimeError(global::GrapeCity.DataVisualization.Chart.ErrorCode.UnpivotedFieldNameExist, _valueFieldName, "valueFieldAs");
            }
            return _valueFieldName;
        }
        /// <summary>
        /// Each source item yields one dictionary per category name. Non-category properties are
        /// copied into every row. The matching category property contributes its name under
        /// categoryFieldName and its value under valueFieldName. For example, {region:"N", q1:10,
        /// q2:20} with categories [q1, q2], fields "quarter" and "amount" gives {region:"N",
        /// quarter:"q1", amount:10} and {region:"N", quarter:"q2", amount:20}.
        /// </summary>
        private global::System.Collections.Generic.List<object> _unpivotItems(global::System.Collections.Generic.List<object> sourceItems, global::System.Collections.Generic.List<string> categoryNames, string categoryFieldName, string valueFieldName) {
            object _value = default;
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
            // With no categories there is nothing to split, so items are copied one-for-one
            // instead of producing no rows.
            if (categoryNames.Count == 0) {
                return this._copyItems(sourceItems, items);
            }
            foreach (var item in sourceItems) {
                foreach (var name in categoryNames) {
                    var newItem = new System.Collections.Generic.Dictionary<string, object>();
                    foreach (var key in _Utility._getPropertyNames(item, true)) {
                        _value = _Utility._getPropertyValue(item, key);
                        // Properties outside the category list are kept as-is on every generated
                        // row.
                        if (global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<string>(categoryNames, key) == -1) {
                            global::GrapeCity.DataVisualization.TypeScript.DictionaryExtension.@set<string, object>(newItem, key, _value);
                            continue;
                        }
                        // Other category properties are dropped from this row, since each row
                        // carries only the one category it represents.
                        if (name == key) {
                            global::GrapeCity.DataVisualization.TypeScript.DictionaryExtension.@set<string, object>(newItem, categoryFieldName, key);
                            global::GrapeCity.DataVisualization.TypeScript.DictionaryExtension.@set<string, object>(newItem, valueFieldName, _value);
                        }
                    }
                    // A row is added only if it received at least one property. When an item lacks
                    // the current category and has no other properties, its row is empty and is
                    // skipped.
                    if (_Utility._getPropertyNames(newItem, true).Count > 0) global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<object>(items, newItem);
                }
            }
            return items;
        }
        /// <summary>
        /// Builds a new dictionary per item holding the same property names and values, and appends
        /// it to the supplied list. The source items themselves are not reused as rows.
        /// </summary>
        private global::System.Collections.Generic.List<object> _copyItems(global::System.Collections.Generic.List<object> sourceItems, global::System.Collections.Generic.List<object> items) {
            foreach (var item in sourceItems) {
                var newItem = new System.Collections.Generic.Dictionary<string, object>();
                foreach (var key in _Utility._getPropertyNames(item, true)) {
                    global::GrapeCity.DataVisualization.TypeScript.DictionaryExtension.@set<string, object>(newItem, key, _Utility._getPropertyValue(item, key));
                }
                global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<object>(items, newItem);
            }
            return items;
        }
        /// <summary>
        /// The rows become both the option's values and the items of the new data source. A null
        /// values list is replaced by an empty one.
        /// </summary>
        private global::GrapeCity.DataVisualization.Chart.IDataSource _createOutputDataSource(global::GrapeCity.DataVisualization.Chart.IDataSourceDefinition dataSourceDefinition, string name, System.Collections.Generic.List<object> items, global::GrapeCity.DataVisualization.Chart.IDateParser dateParser, global::GrapeCity.DataVisualization.Chart.PluginCollection pluginCollection) {
            global::GrapeCity.DataVisualization.Options.IDataOption _ds = this._createDataOption(name, items, null);
            var _rows = (_ds.values != null) ? _ds.values : new System.Collections.Generic.List<object>();
            global::GrapeCity.DataVisualization.Chart.IDateStringParser _dateStringParser = default;
            if (dataSourceDefinition is global::GrapeCity.DataVisualization.Chart.IWithDateStringParser) {
                _dateStringParser = (dataSourceDefinition as global::GrapeCity.DataVisualization.Chart.IWithDateStringParser)._getDateStringParser();
            }
            else {
                var dateStringParser = new _DateStringParser(_ds.dateFormats, pluginCollection);
                _dateStringParser = dateStringParser;
            }
            // The schema is inferred from the reshaped rows, so it includes the new category and
            // value fields and excludes the consumed category columns.
            var _schema = new _UnpivotDataSchemaBuilder()._buildDataSchema(_rows, _ds, pluginCollection);
            return new _ItemsDataSource(dataSourceDefinition, _schema, _rows, null);
        }
        private global::GrapeCity.DataVisualization.Options.IDataOption _createDataOption(string name, System.Collections.Generic.List<object> values, System.Collections.Generic.List<string> dateFormats) {
            // Creates an option with no JSON element and no flag. Name, values and date formats
            // are then set directly.
            global::GrapeCity.DataVisualization.Options.IDataOption _dataOption = new global::GrapeCity.DataVisualization.Options._DataOption(default(System.Text.Json.JsonElement?), default(bool?));
            _dataOption.name = name;
            _dataOption.values = values;
            _dataOption.dateFormats = dateFormats;
            return _dataOption;
        }
        /// <summary>
        /// Private, so the only instance is _defaultPlugin. It registers with an empty name, the
        /// built-in transform plugin type and priority 0.
        /// </summary>
        private _UnpivotDataSourceTransformPlugin() {
            this.name = "";
            this.type = _BuildInDataSourceTransformCollection._pluginType;
            this.priority = 0;
        }
        /// <summary>
        /// A null list yields null. Exactly one entry yields that entry. An empty list or one with
        /// several entries throws NotAvalue, because the unpivot reads from a single source.
        /// </summary>
        private string _getInputDataSourceName(System.Collections.Generic.List<string> names) {
            if (names == null) {
                return null;
            }
            if (global::GrapeCity.DataVisualization.TypeScript.Array.isArray(names) && names.Count == 1) {
                return global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(names, 0);
            }
            throw new global::GrapeCity.DataVisualization.Chart.RuntimeError(global::GrapeCity.DataVisualization.Chart.ErrorCode.NotAvalue, names);
        }
        /// <summary>
        /// True only for a source with no items, a null schema name, and that is not the
        /// dictionary's default source (compared by reference). Such a source is skipped so no
        /// empty output is produced for it.
        /// </summary>
        private bool _isEmptyUnnamedDataSource(global::GrapeCity.DataVisualization.Chart.IItemsDataSource dataSource, global::GrapeCity.DataVisualization.Chart.IDataSourceDictionaryWithDefaultDataSource dataSourceDictionary) {
            if (dataSource._items.Count == 0 && dataSource._schema._name == null && (object)dataSource != (object)dataSourceDictionary._getDefaultDataSource()) {
                return true;
            }
            return false;
        }
        public string name {
            get {
                return _name;
            }
            private set {
                _name = value;
            }
        }
        public string type {
            get {
                return _type;
            }
            private set {
                _type = value;
            }
        }
        public double priority {
            get {
                return _priority;
            }
            private set {
                _priority = value;
            }
        }
        /// <summary>
        /// Returns this plugin when the requested name is the empty string, and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "" || name == "") {
                return this;
            }
            return null;
        }
        /// <summary>
        /// Shared instance through which the plugin is used, since the constructor is private.
        /// </summary>
        public static readonly global::GrapeCity.DataVisualization.Chart._UnpivotDataSourceTransformPlugin _defaultPlugin = new global::GrapeCity.DataVisualization.Chart._UnpivotDataSourceTransformPlugin();
    }
}
