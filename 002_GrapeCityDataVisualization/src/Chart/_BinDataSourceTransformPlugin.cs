/*
 * Adds binned fields to data source schemas. transform picks the sources that an
 * IBinTransformOption targets. For each one, _createBinField wraps the named number or date field
 * in a _BinNumberDataField or _BinDateDataField, which is registered in the schema under the
 * option's outputAs name. A source is left unchanged when the option lacks a field, bin settings
 * or outputAs, or when the field is missing or of another kind.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BinDataSourceTransformPlugin : IDataSourceTransform, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance. The plugin holds no state beyond its fixed name, type and priority, so
        /// one object can serve every call.
        /// </summary>
        public static readonly _BinDataSourceTransformPlugin _defaultPlugin = new _BinDataSourceTransformPlugin();
        public _BinDataSourceTransformPlugin()
        {
            name = "bin";
            type = _BuildInDataSourceTransformCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// Other option kinds are ignored. The option is cast to _BinTransformOption for
        /// _createBinField, which throws OptionError when that cast yields null.
        /// </summary>
        public void transform(IDataSourceDictionary dataSourceDictionary, ITransformOption option, IDateParser dateParser, PluginCollection pluginCollection = null)
        {
            if (option is IBinTransformOption)
            {
                List<string> targetDataSourceNames = option.names;

                _BinTransformOption splitGroupOption = option as _BinTransformOption;
                foreach (var dataSource in dataSourceDictionary._getDataSources())
                {
                    // A null names list selects every source. Otherwise a source is skipped when
                    // it has no schema name or its name is not listed, so names ["sales"] skips a
                    // source named "costs".
                    if (targetDataSourceNames != null && (dataSource._schema._name == null || targetDataSourceNames.indexOf(dataSource._schema._name) < 0))
                        continue;

                    var binField = _createBinField(splitGroupOption, dataSource._schema);
                    if (binField != null)
                    {
                        // The bin field is stored under its encoding name, which is outputAs, so
                        // later lookups use that name rather than the source field's name.
                        if (dataSource._schema._getDataField(binField._getEncodingName()) == null)
                            // スキーマに登録
                            dataSource._schema._setDataField(binField._getEncodingName(), binField);
                    }
                }
            }
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        public IQueryInterface queryInterface(string name)
        {
            if (name == "transformPlugin" || name == "dataSourceTransint")
                return this;
            return null;
        }

        private IBinDataField _createBinField(IBinTransformOption option, IDataSchema schema)
        {
            if (option == null)
                throw new OptionError(ErrorCode.InvalidOption, new object[0]);

            if (option.@field == null)
                return null;

            if (option.bin == null)
                return null;

            if (option.outputAs != null && option.outputAs.Length > 0)
            {
                if (option.@field != null)
                {
                    if (option.@field.Length > 0)
                    {
                        var field = schema._getDataField(option.@field);
                        if (field != null)
                        {
                            if (field is INumberDataField)
                            {
                                // outputAs must not clash with an existing schema field; a clash
                                // throws DuplicateFieldName instead of replacing the existing
                                // field.
                                if (schema._getDataField(option.outputAs) != null)
                                    throw new RuntimeError(ErrorCode.DuplicateFieldName, option.outputAs, "38");

                                return new _BinNumberDataField(option, (INumberDataField)field);
                            }

                            if (field is IDateDataField)
                            {
                                if (schema._getDataField(option.outputAs) != null)
                                    throw new RuntimeError(ErrorCode.DuplicateFieldName, option.outputAs, "38");

                                return new _BinDateDataField(option, (IDateDataField)field);
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
