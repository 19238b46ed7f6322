/*
 * Vertical parallel coordinate system view that differs from its base only in how it picks its
 * layout policy and which axis views it accepts. The layout policy comes from the built-in policy
 * builder collection, given the plot area option plugins and the definition's plugin collection.
 * When that collection returns nothing, a default vertical policy is used instead.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalXyParallelCoordinateSystemView<TOwnerView> : _BaseParallelCoordinateSystemView<TOwnerView, ILineParallelAxisView>, IXyParallelCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        public _VerticalXyParallelCoordinateSystemView(TOwnerView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }

        protected override ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
        {
            PluginCollection pluginCollection = null;
            ICoordinateSystemViewLayoutPolicy coodSysViewLayoutPolicyBuilder = null;
            var plugins = _definition._getPlotAreaOption().plugins;
            pluginCollection = _definition._pluginCollection;

            coodSysViewLayoutPolicyBuilder = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, plugins, pluginCollection);
            return coodSysViewLayoutPolicyBuilder != null ? coodSysViewLayoutPolicyBuilder : new _DefaultVerticalXyParallelCoordinateSystemViewLayoutPolicy();

        }

        protected override ILineParallelAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            var axisBuilder = axisDefinition.queryInterface(nameof(IAxisViewBuilder)) as IAxisViewBuilder;
            if (axisBuilder != null)
            {
                var axisView = axisBuilder.buildAxisView(coordinateSystemView, axisDefinition);
                // Axis views that are not line parallel axes are rejected, as are views whose
                // definition is not vertically oriented and axis definitions without an axis view
                // builder. All of these cases return null.
                if (axisView != null && axisView is ILineParallelAxisView && axisView._getDefinition()._orientation == Orientation.Vertical)
                {
                    return axisView as ILineParallelAxisView;
                }
            }
            return null;
        }
    }
}
