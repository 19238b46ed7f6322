/*
 * A plugin that builds image annotation definitions for an overlay. It accepts an overlay only
 * when the plot is a bar, line, scatter or area Cartesian plot. The option must either already be
 * an image overlay option, or be a generic overlay option whose type is "image". Callers find it
 * through queryInterface, which exposes the builder and plugin roles, and they read its fixed
 * name, type and priority.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _ImageOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin 
    {
        /// <summary>
        /// A shared instance, usable wherever a default instance of this plugin is needed.
        /// </summary>
        public static readonly _ImageOverlayPlugin _defaultPlugin = new _ImageOverlayPlugin();

        private string _name;

        private string _type;

        private double _priority;

        public _ImageOverlayPlugin()
        {
            this.name = "codeplex.GrapeCity.DataVisualization.Chart.ImageOverlayPlugin";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // For every other plot kind, control falls through to the null return.
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)
                )
            {
                // An option that already has the image interface is used as it is, with no
                // wrapping.
                if (option is IImageOverlayOption)
                {
                    var imageOverlayOption = option as IImageOverlayOption;

                    return new _ImageAnnotationDefinition(plotDefinition, imageOverlayOption);
                }
                else if (option is IOverlayOption overlayOption)
                {
                    if (overlayOption.type == "image")
                    {
                        // The strict-mode flag is null when the option does not implement
                        // IOptionStrictMode, and it is then passed on as null.
                        var strictMode = (overlayOption as IOptionStrictMode)?._strictMode;
                        // A generic option is wrapped by building a new image option from its raw
                        // option() data.
                        return new _ImageAnnotationDefinition(plotDefinition, new _ImageOverlayOption(option.option(), strictMode));
                    }
                }
            }

            // Null tells the caller that this plugin does not handle the plot or option.
            return null;
        }

        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Only the two exact, case-sensitive names return this instance; any other name, including
        /// null, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IOverlayDefinitionBuilder" ||
                name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
