/*
 * Holds one shared registry of view-size policy builders, seeded with _DefaultViewSizePolicy, and
 * picks the size policy for a layout view. _viewSizePolicy asks each builder from _objects in
 * order and returns the first policy built. When none matches, it falls back to a fresh
 * _DefaultViewSizePolicy, so callers never get null. The default policy builds itself only for
 * plots-pane views and hands sizes back unchanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    //_ViewSizeBuilderCollection
    public class _BuildInViewSizeBuilderCollection: _BuildInObjectCollection<IViewSizePolicyBuilder> {
        /// <summary>
        /// Shared instance, created on the first call of _defaultBuildInViewSizeBuilders under that
        /// method's lock.
        /// </summary>
        private static _BuildInViewSizeBuilderCollection _buildInBuilders2;
        public const string _pluginType = "ViewSizePolicy";
        //_defaultBuildInViewSizeBuilders
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInViewSizeBuilderCollection _defaultBuildInViewSizeBuilders() {
            if (!(_buildInBuilders2 != null)) {
                _buildInBuilders2 = new _BuildInViewSizeBuilderCollection(new List<IViewSizePolicyBuilder>() {            
                    new _DefaultViewSizePolicy()
                }, _pluginType);
            }
            return _buildInBuilders2;
        }

        //_BuildInViewSizeBuilderCollection
        public _BuildInViewSizeBuilderCollection(
            List<IViewSizePolicyBuilder> objects,
            string  type
        ): base(objects, type) {
        }

        //_convert
        protected override IViewSizePolicyBuilder _convert(IPlugin plugin) {
            // Plugins that are not view-size policy builders become null.
            if (plugin is IViewSizePolicyBuilder) {
                return plugin as IViewSizePolicyBuilder;
            }
            return null;
        }

        //_viewSizePolicy
        public IViewSizePolicy _viewSizePolicy(
            ILayoutView layoutView,
            List<IConfigPluginOption> options,
            PluginCollection pluginCollection = null
        ) {
            foreach (var item in _objects(options, pluginCollection)) {
                 // A builder returns null for views it does not handle, which moves the search on
                 // to the next builder.
                 var viewSizePolicy = item.item.build(layoutView);
                 if (viewSizePolicy != null) {
                     return viewSizePolicy;
                 }
            }
            // default
            return new _DefaultViewSizePolicy();
        }
    }

    //BuiltInViewSizeBuilder
    public class _DefaultViewSizePolicy: IViewSizePolicy, IViewSizePolicyBuilder, IQueryInterface {
        //[IViewSizePolicyBuilder]
        //build
        public IViewSizePolicy build(ILayoutView layoutView) {
            // Only plots-pane views get this policy; for any other view, null lets another builder
            // or the fallback answer.
            if (layoutView.type == ElementType.PlotsPane) {
                return this;
            }
            return null;
        }

        // [IQueryInterface] 
        // queryInterface
        public IQueryInterface queryInterface(string name) {
            // Exposes no extra interfaces; every name yields null.
            return null;
        }

        // [ViewSizePolicy]
        // horizontalViewSize
		public double horizontalViewSize(double viewSize, ILayoutView layoutView, double? width) {
			// Pass-through: a horizontal size of 300 stays 300, whatever layout view or width is
			// given.
			return viewSize;
		}

        // verticalViewSize
		public double verticalViewSize(double viewSize, ILayoutView layoutView, double? height) {
			// Same pass-through rule for the vertical size; height is ignored.
			return viewSize;
		}
	}
}
