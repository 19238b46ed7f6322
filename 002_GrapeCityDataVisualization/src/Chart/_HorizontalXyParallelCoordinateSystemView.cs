/*
 * A parallel coordinate system view whose axis views are limited to horizontally oriented line
 * parallel axes. Its layout policy comes from the built-in policy builders, which receive the plot
 * area's plugins option and the definition's plugin collection, and it falls back to the default
 * horizontal policy when they return none.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalXyParallelCoordinateSystemView<TOwnerView> : _BaseParallelCoordinateSystemView<TOwnerView, ILineParallelAxisView>, IXyParallelCoordinateSystemView, IParallelCoordinateSystemView, ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IViewWithHitTest, IDisposable, IModel, ILoadDataSource, IWithAxisViewTraversal, IXyCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        public _HorizontalXyParallelCoordinateSystemView(TOwnerView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }

        protected override ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
        {
            PluginCollection _pluginCollection;
            ICoordinateSystemViewLayoutPolicy policy;

            var plugins = _definition._getPlotAreaOption().plugins;

            _pluginCollection = _definition._pluginCollection;
            policy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, plugins, _pluginCollection);
            // A policy from the plugin builders takes precedence over the default.
            if (policy != null)
            {
                return policy;
            }

            return new _DefaultHorizontalXyParallelCoordinateSystemViewLayoutPolicy();
        }

        /// <summary>
        /// Asks the axis definition for an IAxisViewBuilder. A missing builder, a null build or a
        /// view that is not a horizontal line parallel axis each give null.
        /// </summary>
        protected override ILineParallelAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            var builder = axisDefinition.queryInterface(nameof(IAxisViewBuilder)) as IAxisViewBuilder ;
            if (builder != null)
            {
                IAxisView axisView = builder.buildAxisView(coordinateSystemView, axisDefinition);
                if (axisView != null)
                {
                    if (axisView is ILineParallelAxisView && axisView._getDefinition()._orientation == Orientation.Horizontal)
                    {
                        return axisView as ILineParallelAxisView;
                    }
                }
            }
            return null;
        }
    }
}
