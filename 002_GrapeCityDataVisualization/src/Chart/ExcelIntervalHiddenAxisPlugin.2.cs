/*
 * For cartesian plots, this plugin turns an axis option into an interval-hidden axis definition.
 * It also supplies a view builder and label, group-label and tick views that can each be
 * suppressed on their own. The plugin works out the axis orientation from the axis type and the
 * plot's swapAxes flag, and turns plugin arguments into one typed option object. The view builder
 * then creates a vertical or horizontal line axis view for cartesian coordinate system views. Each
 * label and tick view carries an _intervalHidden flag that, once set, overrides the base
 * visibility check so the item is not shown.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class ExcelIntervalHiddenAxisPlugin : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; the constructor fixes name, type and priority, so this instance matches
        /// any other one created.
        /// </summary>
        public static readonly ExcelIntervalHiddenAxisPlugin defaultPlugin = new ExcelIntervalHiddenAxisPlugin();
        public ExcelIntervalHiddenAxisPlugin()
        {
            name = "IntervalHidden";
            priority = 10001;
            type = "ExcelIntervalHidden";
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Answers only for IAxisDefinitionBuilder and IPlugin; any other interface name yields
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IAxisDefinitionBuilder) || name == nameof(IPlugin))
                return (this);
            return (null);
        }
        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            string coordinateSystemName = plotDefinition._getCoordinateSystemType();
            // Any coordinate system other than these two cartesian variants gets null, so no axis
            // definition is built for it.
            if (!(coordinateSystemName == "cartesian" || coordinateSystemName == "cartesian-y-category"))
                return (null);
            // Example: with swapAxes false an X axis is horizontal and a Y axis vertical; with
            // swapAxes true the X axis becomes vertical and the Y axis horizontal.
            Orientation orientation = !plotDefinition._plotConfigOption.swapAxes ? (axisOption.type == AxisType.X ? Orientation.Horizontal : Orientation.Vertical) : (axisOption.type == AxisType.X ? Orientation.Vertical : Orientation.Horizontal);
            IOption option = pluginOption != null ? pluginOption.arguments : null;
            // strictMode stays null unless the arguments implement IOptionStrictMode.
            bool? strictMode = (option as IOptionStrictMode) != null ? ((IOptionStrictMode)option)._strictMode : (bool?)(null);
            // Arguments that already are the typed option are used as they are; otherwise a new
            // option wraps their raw JSON together with strictMode, and the JSON is null when
            // there are no arguments.
            IExcelIntervalHiddenAxisPluginOption excelIntervalHiddenAxisPluginOption = (option as IExcelIntervalHiddenAxisPluginOption) != null ? (IExcelIntervalHiddenAxisPluginOption)(option) : new _ExcelIntervalHiddenAxisPluginOption(option != null ? option.option() : (JsonElement?)(null), strictMode);
            return (new _IntervalHiddenAxisDefinition(coordinateSystemDefinition, axisOption, orientation, excelIntervalHiddenAxisPluginOption));
        }
    }
    public class _IntervalHiddenAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        /// <summary>
        /// Returns null for non-cartesian views and for any orientation other than vertical or
        /// horizontal.
        /// </summary>
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            if (!(coordinateSystemView is ICartesianCoordinateSystemView))
                return (null);
            if (axisDefinition._orientation == Orientation.Vertical)
                return (new _IntervalHiddenVerticalLineAxisView<ICoordinateSystemView>((ICartesianCoordinateSystemView)(coordinateSystemView), axisDefinition));
            if (axisDefinition._orientation == Orientation.Horizontal)
                return (new _IntervalHiddenHorizontalLineAxisView<ICoordinateSystemView>((ICartesianCoordinateSystemView)(coordinateSystemView), axisDefinition));
            return (null);
        }
        public IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IAxisViewBuilder))
                return (this);
            return (null);
        }
    }
    public class _IntervalHiddenLineAxisGroupLabelView : _LineAxisGroupLabelView, IIntervalHiddenView, IView, IQueryInterface
    {
        /// <summary>
        /// Defaults to false, so a new label shows according to the base rule until a caller sets
        /// _intervalHidden.
        /// </summary>
        private bool _hidden;
        public _IntervalHiddenLineAxisGroupLabelView(IAxisView axisView, string label, DataValueType value, List<DataValueType> keys, List<string> wordSeparators = null) : base(axisView, label, value, keys, wordSeparators)
        {
        }
        public bool _intervalHidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }
        /// <summary>
        /// The hidden flag takes precedence; only when it is false does the base visibility rule
        /// decide.
        /// </summary>
        public override bool _isVisible()
        {
            if (_intervalHidden)
                return (false);
            return (base._isVisible());
        }
    }
    public class _IntervalHiddenLineAxisLabelView : _LineAxisLabelView, IIntervalHiddenView, IView, IQueryInterface
    {
        /// <summary>
        /// Same backing flag as the group label view; false until set through _intervalHidden.
        /// </summary>
        private bool _hidden;
        public _IntervalHiddenLineAxisLabelView(IAxisView axisView, string label, double tick, DataValueType value, List<DataValueType> keys, List<string> wordSeparators = null) : base(axisView, label, tick, value, keys, wordSeparators)
        {
        }
        public bool _intervalHidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }
        public override bool _isVisible()
        {
            if (_intervalHidden)
                return (false);
            return (base._isVisible());
        }
    }
    public class _IntervalHiddenAxisTickView : _BaseAxisTickView, IIntervalHiddenView, IView, IQueryInterface
    {
        /// <summary>
        /// Lets tick marks be suppressed independently of the labels they sit next to.
        /// </summary>
        private bool _hidden;
        public _IntervalHiddenAxisTickView(IAxisView axisView, double tick, _RotatedLine rotateLine, IStyle style) : base(axisView, tick, rotateLine, style)
        {
        }
        public bool _intervalHidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        /// <summary>
        /// A hidden tick is never visible; otherwise the base tick rule applies.
        /// </summary>
        public override bool _isVisible()
        {
            if (_intervalHidden)
                return (false);
            return (base._isVisible());
        }
    }
}
