// Copies kept out of the build, moved unchanged from SOLDENIX.TH.DataVisualization.Chart.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for annotation overlays placed at a single coordinate value. The expression is resolved
    /// during the build, and subclasses create the concrete item view through
    /// _createOverlayItemView.
    /// </summary>
    public abstract class _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Expression that _buildOverlayItemViews resolves through _CoordinateValueBuilder each
        /// time views are built.
        /// </summary>
        protected ICoordinateValueExpression _coordinateValueExpression;

        /// <summary>
        /// Subclass hook that turns a resolved coordinate value and a group view into the shape
        /// item view to add.
        /// </summary>
        protected abstract IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView);

        public _BaseShapeAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : base(ownerView, definition)
        {
            this._coordinateValueExpression = coordinateValueExpression;
        }

        /// <summary>
        /// Runs the base build first and then handles only the first group view, because both paths
        /// inside the loop return. That view gets at most one item view, appended to the annotation
        /// item list.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            IShapeAnnotationCartesianOverlayItemView overlayItemView = default;

            base._buildOverlayItemViews();
            var self = this;
            foreach (var groupView in self._getGroupViews())
            {
                var coordinateValue = new _CoordinateValueBuilder(self._coordinateValueExpression)._build();
                // If the coordinate value cannot be built, the method stops and no item view is
                // added.
                if (coordinateValue == null)
                    return;
                overlayItemView = self._createOverlayItemView(coordinateValue, groupView);
                self._getAnnotationOverlayItemViews().push(overlayItemView);
                return;
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Plugin that turns ellipse annotation options into definitions. _defaultPlugin is a shared
    /// instance, and name, type and priority are fixed in the constructor.
    /// </summary>
    public class _EllipseOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _EllipseOverlayPlugin _defaultPlugin = new _EllipseOverlayPlugin();

        public _EllipseOverlayPlugin()
        {
            this.name = "ellipse";

            this.type = "overlay-definition-builder";

            this.priority = 0;
        }

        /// <summary>
        /// Returns a definition only for bar, line, scatter or area plots. An ellipse option is
        /// used as it is. A generic overlay option whose type is "annotation" is wrapped in a new
        /// _EllipseOverlayOption that carries its strict mode, which is null when the option does
        /// not implement IOptionStrictMode. Every other case returns null.
        /// </summary>
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition)
                || _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition)
                || _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition)
                || _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
            {
                if (option is IEllipseOverlayOption)
                {
                    var _option = option as IEllipseOverlayOption;
                    return new _EllipseAnnotationDefinition(plotDefinition, _option);
                }
                if (option is IOverlayOption)
                {
                    var _option = option as IOverlayOption;
                    if (_option.type == "annotation")
                    {
                        bool? strictMode = _option is IOptionStrictMode ? ((IOptionStrictMode)_option)._strictMode : null;
                        return new _EllipseAnnotationDefinition(plotDefinition, new _EllipseOverlayOption(option.option(), strictMode));
                    }
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Answers only to "IPlugin" and "IOverlayDefinitionBuilder" and returns null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlugin" || name == "IOverlayDefinitionBuilder")
            {
                return this;
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds the legend entry for an ellipse annotation overlay.
    /// </summary>
    public class _EllipseOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            // Overlay views that are not annotation views produce null rather than an empty list.
            if (overlayView is IAnnotationOverlayView)
            {
                return this.buildForAnnotation(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }
            return null;
        }

        private List<ILegendItemDataModel> buildForAnnotation(IAnnotationOverlayView annotationOverlayView, IItemizedLegendDataModel legendDataModel, IOverlayLegendDefinition overlayLegendDefinition)
        {
            // The label decides whether a legend entry exists: with no label, null is returned
            // instead of an entry.
            var label = annotationOverlayView._getAnnotationOverlayOption().label;
            if (label != null)
            {
                var legendSymbolStyleBuilder = new _OverlayEllipseLegendSymbolStyleBuilder(annotationOverlayView._annotationStyle());

                // The formatting comes from the default built-in format builders, driven by the
                // plugin collection of the legend's definition.
                var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legendDataModel._getDefinition()._pluginCollection);
                return new List<ILegendItemDataModel>
                {
                    new _OverlayAnnotationLegendItemDataModel(legendDataModel, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, legendSymbolStyleBuilder)
                };
            }
            return null;
        }
    }
}
