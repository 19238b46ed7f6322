/*
 * Adds a computed column to item-based data sources by evaluating one spreadsheet-style expression
 * per item. transform parses the option's calculate text once and evaluates it against each item
 * through a proxy that resolves identifiers to the item or its properties. The result is written
 * onto the item under outputAs. The first item's result decides the kind of data field that is
 * then registered in the source's schema. Sources that are not item-based, or whose schema name is
 * not listed in a non-null names option, are left untouched.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CalculateDataSourceTransformPlugin : IDataSourceTransform, IPlugin
    {
        /// <summary>
        /// Shared instance with the fixed name "calculate", the built-in transform plugin type and
        /// priority 0.
        /// </summary>
        public static readonly _CalculateDataSourceTransformPlugin _defaultPlugin = new _CalculateDataSourceTransformPlugin();

        public _CalculateDataSourceTransformPlugin()
        {
            this.name = "calculate";
            this.type = _BuildInDataSourceTransformCollection._pluginType;
            this.priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Does nothing unless the option is a calculate option; every other transform option
        /// passes through silently.
        /// </summary>
        public void transform(IDataSourceDictionary dataSourceDictionary, ITransformOption option, IDateParser dateParser, PluginCollection pluginCollection = null)
        {
            if (option is ICalculateTransformOption)
            {
                var option2 = option as ICalculateTransformOption;

                var names = option.names;
                foreach (var ds in dataSourceDictionary._getDataSources())
                {
                    if(ds is IItemsDataSource)
                    {
                        var items = ds as IItemsDataSource;
                        // With a names list, a source is processed only if its schema has a name
                        // and that name is in the list; a null list processes every item source.
                        if (names != null)
                        {
                            if (ds._schema._name == null || names.indexOf(ds._schema._name) < 0)
                            {
                                continue;
                            }
                        }

                        
                        var expressionText = option2.calculate;

                        // The expression is parsed once per source and reused for every item in
                        // it.
                        var engine = _ExcelSyntaxEngine._defaultSyntaxEngine();
                        // parse
                        var expression = engine.parse(expressionText);
                        _DataItemIdentifierProxy proxy;
                        IDataField field = null;
                        foreach (var item in items._items)
                        {
                            proxy = new _DataItemIdentifierProxy(item);
                            var value = engine.evaluate(expression, proxy, null, pluginCollection);

                            // Each item is changed in place before the schema check below, so a
                            // duplicate-name error is raised only after all items already carry
                            // the new value.
                            _Utility._setPropertyValue(item, option2.outputAs, _DataValueTypeUtility._toAnyObject(value));

                            // Only the first item's computed value is inspected; later items do
                            // not change the field type. With no items, field is still null when
                            // it is registered.
                            if(field==null)
                            {
                                field = this._createDataField(item, option2.outputAs, ds);
                            }
                        }

                        // A name already in the schema is treated as a conflict and raises
                        // DuplicatedDataFieldName rather than replacing the existing field.
                        if(ds._schema._getDataField(option2.outputAs)==null)
                        {
                            ds._schema._setDataField(option2.outputAs, field);
                        }
                        else
                        {
                            throw new RuntimeError(ErrorCode.DuplicatedDataFieldName, option2.outputAs, "schema");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the field kind from the item's computed value: numbers give a number field,
        /// strings a string or date field, date objects a date field, and booleans a boolean field.
        /// Any other value, including null, leaves the initial null field.
        /// </summary>
        IDataField _createDataField(object dataItem, string fieldName, IDataSource dataSource)
        {
            var dataSourceName = dataSource._schema._name;
            IDataField field = new _NullDataField(fieldName, dataSourceName);
            var v = _Utility._getPropertyValue(dataItem, fieldName);
            IDateStringParser pdateParser = null;
            if (field is INullDataField)
            {
                if (_Utility._anyObjectIsNumber(v))
                {
                    field = new _NumberDataField(fieldName, dataSourceName);
                }
                else if (_Utility._anyObjectIsString(v))
                {
                    if (pdateParser == null || pdateParser._parseDate(_Utility._anyObjectToString(v)) == null)
                    {
                        field = new _StringDataField(fieldName, dataSourceName);
                    }
                    else
                    {
                        field = new _DateDataField(fieldName, dataSourceName, pdateParser);
                    }
                }
                else if (_Utility._anyObjectIsDate(v))
                {
                    field = new _DateDataField(fieldName, dataSourceName, pdateParser);
                }
                else if (_Utility._anyObjectIsBoolean(v))
                {
                    field = new _BooleanDataField(fieldName, dataSourceName);
                }
            }

            return field;
        }

        /// <summary>
        /// Answers only the IDataSourceTransform and ITransform interface names with itself; any
        /// other name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IDataSourceTransform" || name == "ITransform")
            {
                return this;
            }

            return null;
        }
    }
}
