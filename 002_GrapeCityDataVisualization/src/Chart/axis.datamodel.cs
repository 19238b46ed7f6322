/*
 * Keeps one shared collection of axis data model builders registered under the plugin type
 * "AxisModelPolicy", plus a default builder. _createAxisDataModel asks each builder that _objects
 * yields for the given plugin options to build a model, and returns the first model that is not
 * null. If no builder gives a model, it throws a render error. The default plugin turns the plugin
 * option's arguments into an IAxisDataModelArgumentsOption and always builds an _AxisDataModel, so
 * once it is reached it ends the search.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.Options;

using ___E = GrapeCity.DataVisualization.Chart._ExceptionUtil;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisDataModelCollection : _BuildInObjectCollection<IAxisDataModelBuilder>
    {
        public _BuildInAxisDataModelCollection(
            List<IAxisDataModelBuilder> objects,
            string type
            )
            : base(
                objects,
                type
                )
        {
        }

        /// <summary>
        /// Narrows a generic plugin to an axis data model builder. Any plugin that does not
        /// implement IAxisDataModelBuilder gives null.
        /// </summary>
        protected override IAxisDataModelBuilder? _convert(IPlugin plugin)
        {
            return plugin is IAxisDataModelBuilder ? plugin as IAxisDataModelBuilder : null;
        }

        /// <summary>
        /// The same key serves as the collection's type and as the default plugin's type, so the
        /// two match.
        /// </summary>
        public const string _pluginType = "AxisModelPolicy";

        private static _BuildInAxisDataModelCollection? _instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so threads that call at the same time
        /// still create only one lazily built instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAxisDataModelCollection _buildInAxisDataModels()
        {
            if (_instance == null)
            {
                _instance = new _BuildInAxisDataModelCollection(
                    new List<IAxisDataModelBuilder>(),
                    _pluginType
                    );
            }

            return _instance;
        }

        /// <summary>
        /// Builders are tried in the order _objects returns them for these options. A builder
        /// declines by returning null, and the first non-null model wins.
        /// </summary>
        public IAxisDataModel _createAxisDataModel(
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
            ValueScaleType? valueScaleType,
            List<IConfigPluginOption> pluginOptions,
            PluginCollection? pluginCollection = null)
        {
            foreach (var i in this._objects(pluginOptions, pluginCollection))
            {
                var pointModel = i.item.build(
                    contentEncodingDefinitions,
                    valueScaleType,
                    i.option
                    );

                if (pointModel != null)
                {
                    return pointModel;
                }
            }

            // Reached when _objects yields nothing or every builder returned null.
            throw ___E._newRenderError(
                ErrorCode.NoAxisDataModelBuilder
                );
        }
    }

    public class _DefaultAxisDataModelPlugin : IAxisDataModelBuilder, IPlugin
    {
        /// <summary>
        /// The name is empty and the priority is zero, under the shared plugin type.
        /// </summary>
        public _DefaultAxisDataModelPlugin()
        {
            this.name = "";
            this.type = _BuildInAxisDataModelCollection._pluginType;
            this.priority = 0;
        }

        public IAxisDataModel build(
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
            ValueScaleType? valueScaleType,
            IConfigPluginOption? pluginOption)
        {
            IAxisDataModelArgumentsOption? option = null;

            // With no plugin option, or an option without arguments, option stays null and the
            // model is built with null.
            if (pluginOption!=null && pluginOption.arguments != null)
            {
                var arg = pluginOption!.arguments;

                // The strict-mode flag is read only when the arguments implement
                // IOptionStrictMode; otherwise it stays null.
                bool? strictMode = (arg is IOptionStrictMode) ? ((IOptionStrictMode)arg)._strictMode : null;

                // Arguments of another type are rebuilt from arg.option() and carry the
                // strict-mode flag along. Arguments that already implement the interface are
                // passed through unchanged.
                if ((pluginOption.arguments is IAxisDataModelArgumentsOption) == false)
                {
                    option = new _AxisDataModelArgumentsOption(
                        arg.option(),
                        strictMode
                        );
                } 
                else
                {
                    option = (IAxisDataModelArgumentsOption)arg;
                }
            }

            return new _AxisDataModel(
                contentEncodingDefinitions,
                valueScaleType,
                option
                );
        }

        public string name
        {
            get
            {
                return this._nameValue;
            }
            private set
            {
                this._nameValue = value;
            }
        }
        private string _nameValue;
        public string type
        {
            get
            {
                return this._typeValue;
            }
            private set
            {
                this._typeValue = value;
            }
        }
        private string _typeValue;
        public double priority
        {
            get
            {
                return this._priorityValue;
            }
            private set
            {
                this._priorityValue = value;
            }
        }
        private double _priorityValue;
        public IQueryInterface? queryInterface(string name)
        {
            // Only the names "IPlugin" and "IAxisDataModelBuilder" return this instance; every
            // other name gets null.
            return name == "IPlugin" || name == "IAxisDataModelBuilder" ? this : null;
        }

        /// <summary>
        /// One shared default builder instance.
        /// </summary>
        public static readonly _DefaultAxisDataModelPlugin _defaultPlugin = new _DefaultAxisDataModelPlugin();
    }
}
