namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _ImageOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin 
    {
        public static readonly _ImageOverlayPlugin _defaultPlugin = new _ImageOverlayPlugin();

        private string _name;

        private string _type;

        private double _priority;

        public _ImageOverlayPlugin()
        {
            this.name = "codeplex.GrapeCity.DataVisualization.Chart.ImageOverlayPlugin";
            this.type = "codeplex.GrapeCity.DataVisualization.Chart.ImageOverlayPlugin";
            this.priority = 0;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)
                )
            {
                if (option is IImageOverlayOption)
                {
                    var imageOverlayOption = option as IImageOverlayOption;

                    return new _ImageAnnotationDefinition(plotDefinition, imageOverlayOption);
                }
                else if (option is IOverlayOption overlayOption)
                {
                    if (overlayOption.type == Strings.OverlayTypeISImage)
                    {
                        var strictMode = (overlayOption as IOptionStrictMode)?._strictMode;
                        return new _ImageAnnotationDefinition(plotDefinition, new _ImageOverlayOption(option.option(), strictMode));
                    }
                }
            }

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

        public IQueryInterface queryInterface(string name)
        {
            if (name == Strings.CreateOverlayDefinitionBuilderInterfaceName ||
                name == Strings.CreatePluginInterfaceName)
            {
                return this;
            }

            return null;
        }
    }

    public class _ImageOverlayLegendItemsBuilder :
        IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                return this._createLegendItemDataModels(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }

            return null;
        }

        private List<ILegendItemDataModel> _createLegendItemDataModels(
            IAnnotationOverlayView annotationOverlayView,
            IItemizedLegendDataModel legend,
            IOverlayLegendDefinition overlayLegendDefinition)
        {
            var label = annotationOverlayView._getAnnotationOverlayOption().label;
            if (label != null)
            {
                IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                return new List<ILegendItemDataModel>()
                {
                    new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, null)
                };
            }

            return null;
        }
    }
}
