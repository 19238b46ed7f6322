using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Tree map header policy plugin for ExcelChart.
    /// </summary>
    public class _SjsTreeMapHeaderPolicyPlugin :
        IPlugin,
        IQueryInterface,
        ITreeMapHeaderPolicyBuilder
    {
        /// <summary>
        /// constructor;
        /// </summary>
        public _SjsTreeMapHeaderPolicyPlugin()
        {
            name = "excelTreemapHeaderPolicyPlugin";
            type = "treeMapHeaderPolicyBuilder";
            priority = 1;
        }

        private string _name;
        public string name
        {
            get => _name;
            private set => _name = value;
        }

        private string _type;
        public string type
        {
            get => _type;
            private set => _type = value;
        }

        private double _priority;
        public double priority 
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// queryInterface
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns></returns>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "treemapHeaderPolicyPlugin" ||
                name == "plugin" ||
                name == "treeMapHeaderPolicyBuilder")
            {
                return this as IQueryInterface;
            }

            return null;
        }

        public ITreeMapHeaderPolicy _buildTreeMapHeaderPolicy(IConfigPluginOption pluginOption)
        {
            var option = pluginOption?.arguments;

            bool? strictMode = (option as IOptionStrictMode)?._strictMode;

            var option1 = option as ISjsTreeMapHeaderPolicyOption ??
                new _SjsTreeMapHeaderPolicyOption(option?.option(), strictMode);

            return new _SjsTreeMapHeaderPolicy(option1.showHeader);
        }
    }

    /// <summary>
    /// Overlay view for sjs waterfall connect line waterfall overlay.
    /// </summary>
    /// <typeparam name="TOwnerView">The type of the owner view.</typeparam>
    /// <typeparam name="TOption">The type of the option.</typeparam>
    /// <typeparam name="TDefinition">The type of the definition.</typeparam>
    public class _ExcelConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>
        : _ConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, IBarCartesianPlotView
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ownerView">The plot view of waterfall chart.</param>
        /// <param name="definition">The definition of sjsConnectLine overlay.</param>
        public _ExcelConnectLineWaterfallOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        {
        }

        /// <summary>
        /// _createOverlayItemView
        /// </summary>
        /// <param name="overlayGroupView"></param>
        protected override void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            _itemViews().push(new _ExcelConnectLineWaterfallOverlayItemView<TOption, TDefinition, _ExcelConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView));
        }
    }

}
