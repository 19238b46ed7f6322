// Copies kept out of the build, moved unchanged from MultiFunctionalDataLabelPlugin.2.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds point-scoped multi-function data label definitions from a plugin option's arguments,
    /// and answers interface queries with itself.
    /// </summary>
    public class MultiFunctionalDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Name, type and priority are fixed here and can only be read afterwards, because their
        /// setters are private.
        /// </summary>
        public MultiFunctionalDataLabelPlugin()
        {
            //名称
            this.name = "_BuiltInMultiFiFunctionalDataLabel";
            //类型
            this.type = "dataLabelDefinition";
            //优先级
            this.priority = 0;
        }

        /// <summary>
        /// Shared instance; the plugin keeps no state beyond these fixed values, so one object can
        /// serve every call.
        /// </summary>
        public static readonly MultiFunctionalDataLabelPlugin defaultPlugin = new MultiFunctionalDataLabelPlugin();

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // Only point scope is handled: a null scope, "point" or "__scope__"; any other scope,
            // or a null pluginOption, yields null.
            if (option.scope == null || option.scope == "point" || option.scope == "__scope__")
            {
                if (pluginOption != null)
                {
                    IOption o = pluginOption.arguments;

                    // Strict mode comes from the arguments when they implement IOptionStrictMode;
                    // otherwise the type's default value is used.
                    var strictMode = (o is IOptionStrictMode strictModeOption) ? strictModeOption._strictMode : default;

                    // Arguments that already are a multi-function option are used as they are;
                    // anything else, including null arguments, is wrapped in an overlay option
                    // built from o?.option().
                    var option1 = (o is IMultiFunctionalDataLabelOption option2) ? 
                        option2 : 
                        new _MultiFunctionalDataLabelOverlayOption(o?.option(), strictMode);

                    // The resolved option has its own scope, checked against the same three
                    // values, so the text option and the plugin arguments must both be point
                    // scoped.
                    if(option1.scope == null || option1.scope == "point" || option1.scope == "__scope__")
                    {
                        return new _MultiFunctionalDataPointLabelDefinition(plotDefinition, option1);
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns this plugin for the plugin query name and for the data label definition builder
        /// name; every other name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                //IQueryInterface
                case Constants.PLUGIN_QUERYINTERFACE_NAME:
                case Constants.DATALABELDEFINITIONBUILDER:
                    return this;
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{


    public class _MultiFunctionalDataLabelOptionCloneMarker : ICloneMaker<IMultiFunctionalDataLabelOption>
    {
        public IMultiFunctionalDataLabelOption _cloneOf(IMultiFunctionalDataLabelOption other)
        {
            // An option that can clone itself is trusted to do so; the field-by-field copy below
            // is only the fallback.
            if(other is ICloneable<IMultiFunctionalDataLabelOption> cloneable)
            {
                return cloneable.clone();
            }

            var strictMode = (other is IOptionStrictMode strictModeOption) ? strictModeOption._strictMode : default;

            // The fallback keeps the source's strict mode and underlying option, then copies the
            // base data label fields before the multi-function ones.
            var result = new _MultiFunctionalDataLabelOverlayOption(null,strictMode);


            result._setOption(other.option());

            this._copy(other, result);

            return result;
        }

        private void _copy(IMultiFunctionalDataLabelOption a, IMultiFunctionalDataLabelOption b)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);

            b.angle = a.angle;

            b.relativeAngle = a.relativeAngle;

            b.placement = a.placement;

            b.position = a.position;

            b.shape = a.shape;

            b.offset = a.offset;

            // Unlike the fields above, which are assigned directly, the connecting line style gets
            // its own clone from the style clone maker, and stays null when the source has none.
            b.connectingLineStyle = a.connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a.connectingLineStyle);
        }
    }
}
