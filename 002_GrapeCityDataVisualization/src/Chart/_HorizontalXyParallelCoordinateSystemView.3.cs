/*
 * Provides the coordinate system view for parallel plots whose axes run horizontally. It picks a
 * layout policy, preferring one made by the built-in builder collection from the plot area's
 * plugins, and falls back to the default horizontal policy. Axis views come from the builder that
 * each axis definition exposes, and are kept only when they are line parallel axes with horizontal
 * orientation.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalXyParallelCoordinateSystemView<TOwnerView> :
        _BaseParallelCoordinateSystemView<TOwnerView, ILineParallelAxisView>,
        IXyParallelCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        public _HorizontalXyParallelCoordinateSystemView(TOwnerView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }

        protected override ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
        {
            var plugins = _definition._getPlotAreaOption().plugins;

            PluginCollection pluginCollection = null;

            ICoordinateSystemViewLayoutPolicy layoutPolicy = null;

            switch (1)
            {
                case 1:

                    pluginCollection = _definition._pluginCollection;

                    // A non-null policy from the builder collection is returned at once; the case
                    // always matches, so a null result falls through to the default policy below.
                    layoutPolicy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, plugins, pluginCollection);

                    if (layoutPolicy != null)
                    {
                        return layoutPolicy;
                    }

                    break;
            }

            return new _DefaultHorizontalXyParallelCoordinateSystemViewLayoutPolicy();
        }

        protected override ILineParallelAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // The result is null when the definition exposes no builder, when the built view is
            // not a line parallel axis, or when its orientation is not Horizontal, so a vertical
            // axis definition yields no view here.
            var axisViewBuilder = axisDefinition.queryInterface<IAxisViewBuilder>();

            if (axisViewBuilder != null)
            {
                var axisView = axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);

                if ((axisView != null) && (axisView is ILineParallelAxisView))
                {
                    if (axisView._getDefinition()._orientation == _ParallelCoordinateSystemViewAxisOrientation.Horizontal)
                    {
                        return axisView as ILineParallelAxisView;
                    }
                }
            }
            return null;
        }
    }
}
