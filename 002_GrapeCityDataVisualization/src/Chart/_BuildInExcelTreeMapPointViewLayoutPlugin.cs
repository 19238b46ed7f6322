/*
 * Decides, for treemap point views, which points are left out of layout and what size value the
 * rest get, using the point's data summary value for both decisions. The builder side hands out
 * this same instance, but only when the plot view is a treemap plot view. Points that are not
 * treemap point views are always filtered and get a layout value of 0. _KeyedRectangle simply
 * pairs a string key with a rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class ExcelTreeMapPointViewLayoutPlugin : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public ExcelTreeMapPointViewLayoutPlugin()
        {
            // Registers under the hierarchical layout policy builder collection's plugin type,
            // with priority 1 where the other built-in plugins shown use 0.
            this.name = "DataVisualization._plugin.excel._treeMapPointViewLayout";
            this.type = _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection._pluginType;
            this.priority = 1;
        }

        //IPlugin.name
        private string _name;
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        //IPlugin.type
        private string _type;
        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        //IPlugin.priority
        private double _priority;
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        /// <summary>
        /// True means the point is dropped. Example: depth 1 with a null key is dropped at once;
        /// depth 2 with a null key goes on to the value check, where a summary of 0 or -2 drops it
        /// and 3.5 keeps it.
        /// </summary>
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            ITreeMapPointView treeMapPointView;

            if (!(pointView is ITreeMapPointView))
            {
                return true;
            }

            treeMapPointView = (pointView as ITreeMapPointView);

            if (treeMapPointView._depth() <= 1 && treeMapPointView._key() == null)
            {
                return true;
            }

            return this._treeMap_1VisualValue(treeMapPointView) <= 0 ? true : false; 
        }

        /// <summary>
        /// Filter and layout share _treeMap_1VisualValue, so any point kept by _shouldFilter has a
        /// positive layout value here.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                return this._treeMap_1VisualValue((pointView as ITreeMapPointView));
            }
            else
            {
                return 0;
            }
        }

        private double _treeMap_1VisualValue(ITreeMapPointView pointView)
        {
            return pointView._getDataSummaryValue();
        }

        /// <summary>
        /// Both type tests must pass; otherwise null is returned and this builder supplies no
        /// policy.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            return (plotView is IHierarchicalPlotView)
                      &&  (plotView is ITreeMapPlotView) ? this : null;
        }

        /// <summary>
        /// Matches names produced by nameof, and only the three interface names listed; asking for
        /// IPlugin returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return ((name == nameof(IHierarchicalPointViewLayoutPolicy)
                       || name == nameof(IHierarchicalPointViewLayoutPolicyBuilder)
                       || name == nameof(IQueryInterface))
                       ) ? this : null;
        }

        /// <summary>
        /// Shared instance, so the policy and builder roles are one object.
        /// </summary>
        public static readonly ExcelTreeMapPointViewLayoutPlugin defaultPlugin = new ExcelTreeMapPointViewLayoutPlugin();
    }

    /// <summary>
    /// Both members are freely settable and may be null; nothing here ties the key to the
    /// rectangle.
    /// </summary>
    internal class _KeyedRectangle
    {
        private string _key;
        public string key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        private IRectangle _rect;
        public IRectangle rect
        {
            get
            {
                return _rect;
            }
            set
            {
                _rect = value;
            }
        }
    }
}
