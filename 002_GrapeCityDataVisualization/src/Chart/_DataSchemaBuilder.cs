/*
 * Infers a data schema from raw items: each property name found on any non-null item becomes a
 * field whose kind is decided from its values. _buildDataSchema checks the data option, builds a
 * date parser from the option's date formats and the plugins, runs _analyseItems and wraps the
 * fields with the option's name. _buildEmptyDataSchema gives a schema with no fields and no name.
 */
using dt = dq;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {

    //_DataSchemaBuilder
    public class _DataSchemaBuilder {
        //_buildDataSchema
        public IDataSchema _buildDataSchema(
            List<object> items,
            IDataOption dataOption,
            PluginCollection pluginCollection = null
        ) {
            // A missing data option is an error rather than an empty schema.
            if (dataOption == null) throw new OptionError(ErrorCode.EmptyDataOption, dataOption);
            // One parser is shared by the whole analysis and stored in every date field it
            // creates.
            var dateStringParser = new _DateStringParser(dataOption.dateFormats, pluginCollection);
            var fields = _analyseItems(items, dateStringParser, dataOption);
            return new _DataSchema(fields, dataOption.name);
        }

        //_buildEmptyDataSchema
        public IDataSchema _buildEmptyDataSchema() {
            return new _DataSchema(new Dictionary<string, IDataField>(),null);
        }

        //_analyseItems
        // protected
        protected virtual Dictionary<string, IDataField> _analyseItems(
            List<object> items,
            IDateStringParser dateStringParser,
            IDataOption dataOption
        ) {
            var fields = new Dictionary<string, IDataField>();
            foreach (var item in items) {
                // Null entries are skipped, so they add no fields.
                if (item == null) continue;
                foreach (var propertyName in _Utility._getPropertyNames(item, false)) {
                    var field = fields.@get(propertyName);
                    // The first sighting of a name registers it as a null field, so properties
                    // whose values never fit a kind still appear in the schema.
                    if (field == null) {
                        fields.@set(propertyName, field = new _NullDataField(propertyName, dataOption.name));
                    }

                    var value = _Utility._getPropertyValue(item, propertyName);
                    // Only null fields are re-examined; once a value promotes a field, later items
                    // cannot change its kind. If the first item's value for "a" fits no check, the
                    // second item's value gets a chance.
                    if (field is INullDataField) {
                        if (Functions.TypeOf(value) == dt.j("",58139)) {
                            fields.@set(propertyName, field = new _NumberDataField(propertyName, dataOption.name));
                        } else if (Functions.TypeOf(value) == dt.j("",61249)) {
                            // @bug 367 priority of string is higher than date
                            if (dateStringParser._parseDate(value as string) == null) {
                                // A value passing the second tag check becomes a string field only
                                // when the date parser rejects it; otherwise it becomes a date
                                // field.
                                fields.@set(propertyName, field = new _StringDataField(propertyName, dataOption.name));
                            } else {
                                fields.@set(propertyName, field =
                                    new _DateDataField(propertyName, dataOption.name, dateStringParser));
                            }
                        } else if (_Utility._anyObjectIsDate(value)) {
                            // Values that _Utility recognises as dates also give a date field,
                            // using the same shared parser.
                            fields.@set(propertyName, field =
                                new _DateDataField(propertyName, dataOption.name, dateStringParser));
                        } else if (Functions.TypeOf(value) == dt.j("",59768)) {
                            fields.@set(propertyName, field = new _BooleanDataField(propertyName, dataOption.name));
                        }
                    }
                }
            }
            return fields;
        }
    }
}
