/*
 * Holds a parallel coordinate system whose axes are line parallel axis views, and supplies its
 * layout policy and axis views. _getLayoutPolicy first asks the built-in builder collection for a
 * policy based on the plot area plugins and the plugin collection, and falls back to the default
 * horizontal policy. _createAxisView keeps only vertically oriented line parallel axes.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    // [平行坐标轴<水平>]
    public class _HorizontalXyParallelCoordinateSystemView : _BaseParallelCoordinateSystemView<ILineParallelAxisView>, IXyParallelCoordinateSystemView
    {
        public _HorizontalXyParallelCoordinateSystemView(ILayoutView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition)
            : base(ownerView, coordinateSystemDefinition)
        {
        }
        protected override ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
        {
            // Plugins named on the plot area option decide whether a plugin-supplied policy
            // replaces the default.
            var targetPlugins = _definition._getPlotAreaOption().plugins;
            PluginCollection pluginCollection = _definition._pluginCollection;
            ICoordinateSystemViewLayoutPolicy coordinateSystemLayoutPolicy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, targetPlugins, pluginCollection);

            if (coordinateSystemLayoutPolicy != null)
            {
                return coordinateSystemLayoutPolicy;
            }
            return new _DefaultHorizontalXyParallelCoordinateSystemViewLayoutPolicy();
        }
        protected override ILineParallelAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // The axis definition must expose an IAxisViewBuilder; without one, no axis view is
            // created.
            var axisViewBuilder = axisDefinition.queryInterface(nameof(IAxisViewBuilder)) as IAxisViewBuilder;
            if (axisViewBuilder != null)
            {
                var axisView = axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
                if (axisView != null)
                {
                    if (axisView is ILineParallelAxisView)
                    {
                        // A built view with any other orientation or type is dropped, and null is
                        // returned in its place.
                        if (axisView._getDefinition()._orientation == Orientation.Vertical)
                        {
                            return axisView as ILineParallelAxisView;
                        }
                    }
                }

                return null;
            }
            return null;
        }
    }
}
