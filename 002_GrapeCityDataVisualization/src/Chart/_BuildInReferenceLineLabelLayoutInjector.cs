/*
 * Chooses and installs the label layouter for each reference line overlay item. A lazily created
 * shared collection holds one built-in injector and, through its base class, combines it with
 * plugins of the ReferenceLineLabelLayout type. injectReferenceLineLabelLayout runs inject on
 * every object that collection yields for the given options. The built-in injector picks a
 * layouter by shape and axis: circle reference lines get a circle layouter, Y-axis lines in polar
 * or radial mode get a radial layouter, and any other line gets a straight-line layouter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Chart.CartesianChart.Interface;
    using GrapeCity.DataVisualization.Chart.Core.Interface;
    using GrapeCity.DataVisualization.Chart.Interface;
    using GrapeCity.DataVisualization.Chart.Options;
    using GrapeCity.DataVisualization.Infra.Interface;
    using GrapeCity.DataVisualization.Options;
    using ns116 = GrapeCity.DataVisualization.Chart._Chart;
    /// <summary>
    /// _BuildInReferenceLineLabelLayoutInjectorCollection
    /// </summary>
    public class _BuildInReferenceLineLabelLayoutInjectorCollection : _BuildInObjectCollection<IReferenceLineLabelLayoutInjector>
    {
        /// <summary>
        /// Shared instance, created on the first request and reused afterward.
        /// </summary>
        private static _BuildInReferenceLineLabelLayoutInjectorCollection _defaultBuildInReferenceLineLabelLayoutInjectors;
        /// <summary>
        /// plugin type
        /// </summary>
        public const string _pluginType = "ReferenceLineLabelLayout";
        /// <summary>
        /// defaultBuildInReferenceLineLabelLayoutInjectors
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInReferenceLineLabelLayoutInjectorCollection defaultBuildInReferenceLineLabelLayoutInjectors()
        {
            // The Synchronized attribute locks the method, so concurrent first calls still create
            // only one instance.
            if (_defaultBuildInReferenceLineLabelLayoutInjectors == null)
            {
                _defaultBuildInReferenceLineLabelLayoutInjectors = new _BuildInReferenceLineLabelLayoutInjectorCollection(new List<IReferenceLineLabelLayoutInjector> { _DefaultReferenceLineLabelLayoutInjector.defaultInReferenceLineLabelLayoutInjector }, _pluginType);

            }
            return _defaultBuildInReferenceLineLabelLayoutInjectors;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="objects">objects</param>
        /// <param name="type">type</param>
        public _BuildInReferenceLineLabelLayoutInjectorCollection(List<IReferenceLineLabelLayoutInjector> objects, string type) :
            base(objects, type)
        {
        }

        /// <summary>
        /// convert
        /// </summary>
        /// <param name="plugin">plugin</param>
        /// <returns></returns>
        protected override IReferenceLineLabelLayoutInjector _convert(IPlugin plugin)
        {
            // A plugin that does not implement the injector interface converts to null.
            var item = plugin as IReferenceLineLabelLayoutInjector;
            if (item != null)
            {
                return item;
            }
            return null;
        }

        public void injectReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView owner, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // Each yielded entry wraps an injector in its item member, and every one of them runs,
            // so several injectors may each call _injectLabelLayouter on the same owner in turn.
            foreach (var item in this._objects(options, pluginCollection))
            {
                item.item.inject(owner, options);
            }
        }
    }

    public class _DefaultReferenceLineLabelLayoutInjector : IReferenceLineLabelLayoutInjector, IQueryInterface
    {
        /// <summary>
        /// Single stateless instance used as the built-in entry of the default collection.
        /// </summary>
        public static readonly _DefaultReferenceLineLabelLayoutInjector defaultInReferenceLineLabelLayoutInjector = new _DefaultReferenceLineLabelLayoutInjector();

        public void inject(IReferenceLineCartesianOverlayItemView owner, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // The circle check comes first, so circle reference lines never reach the axis-based
            // choice below and their axis option is never read.
            if(owner is ICircleReferenceLineCartesianOverlayItemView)
            {
                ICircleReferenceLineCartesianOverlayItemView circleReferenceline = (ICircleReferenceLineCartesianOverlayItemView)owner;
                owner._injectLabelLayouter(new _CircleReferencelineLabelLayouter(circleReferenceline));
                return;
            }

            GrapeCity.DataVisualization.Options.AxisType axisType = owner._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis;
            GrapeCity.DataVisualization.Options.AxisMode axisMode = owner._cartesianReferenceLineOverlayView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            switch (axisType)
            {
                case GrapeCity.DataVisualization.Options.AxisType.Y:
                    {
                        // Only a Y-axis line in polar or radial mode takes the radial layouter; a
                        // Y-axis line in any other mode breaks out to the default.
                        if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polar || axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
                        {
                            owner._injectLabelLayouter(new _RadialLineReferenceLineLabelLayout(owner));
                            return;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // Reached by lines on every other axis type and by Y-axis lines outside polar or
            // radial mode.
            owner._injectLabelLayouter(new _LineReferenceLineLabelLayout(owner));
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only to the name of its static instance field, returning itself; any other
            // name yields null.
            if (name == "defaultInReferenceLineLabelLayoutInjector")
            {
                return this;
            }
            return null;
        }
    }
}
