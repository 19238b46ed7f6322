// Copies kept out of the build, moved unchanged from Legend.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Holds a swapped-bar alignment data label plugin with its helper classes, and a size legend
	/// initializer. The plugin turns a label option into a label definition, but only for bar plots
	/// with swapped axes. The point attachment agent picks where on a bar a label is anchored, and
	/// the two junction layouters pick where a plain or bubble label joins that anchor. The clone
	/// marker copies the plugin's option type. _BelrovanSizeLegendInitializer scans the legend's
	/// data points to set the value range the size legend spans.
	/// </summary>
	public class _BelrovanSizeLegendInitializer : _LegendInitializer<_BelrovanSizeLegendDataModel, IBelrovanSizeLegendDefinition>
	{
		public _BelrovanSizeLegendInitializer(_BelrovanSizeLegendDataModel legend, IBelrovanSizeLegendDefinition definition) : base(legend, definition)
		{
		}

		/// <summary>
		/// Gets the points from the data points policy that the built-in builder collection picks
		/// for this legend and the plot area's plugins. It then records the smallest and largest
		/// aggregate value of the legend's field. Null and NaN values are skipped, so values 3,
		/// null, 7 and NaN give the range 3 to 7. If no point yields a value, the minimum stays
		/// double.MaxValue and the maximum stays double.MinValue.
		/// </summary>
		protected override void _setUp(IPlotAreaView plotAreaView)
		{
			List<GrapeCity.DataVisualization.Options.IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
			PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
			var points = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, plugins, pluginCollection)._getPointViews(plotAreaView, this._legend);

			var maxValue = double.MinValue;
			var minValue = double.MaxValue;
			foreach(var p in points)
			{
				double? value = p._getAggregateValue(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), this._definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
				if(value != null)
				{
					if(!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
					{
						if (maxValue < value) maxValue = (double)value;
						if (minValue > value) minValue = (double)value;
					}
				}
			}

			this._legend._minValue = minValue;
			this._legend._maxValue = maxValue;
		}

		protected override void _apply(IPlotAreaView plotAreaView)
		{
			this._adopterApply(plotAreaView);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{


	public class BELROVANSwappedBarAlignmentDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
	{
		/// <summary>
		/// Returns null unless the text option's scope is unset, plot or series, a plugin option is
		/// given, and the plot is a bar plot with swapped axes. Arguments already of the
		/// swapped-bar option type are used as they are. Otherwise their raw option is wrapped in a
		/// new option that carries the arguments' strict mode. The resulting option's own scope
		/// then gets the same check.
		/// </summary>
		public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IPlotConfigTextOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
		{
			if (option.scope != null && option.scope != "plot" && option.scope != "series") return null;

			if (pluginOption != null && plotDefinition._getType() == "bar" && plotDefinition._plotConfigOption.swapAxes)
			{
				var arguments = pluginOption.arguments;
				var mode = arguments is IOptionStrictMode ? ((IOptionStrictMode)arguments)._strictMode : null;
				var args = arguments is GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption ? (GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption)arguments : new GrapeCity.DataVisualization.Options._BELROVANSwappedBarAlignmentDataLabelOverlayOption(arguments?.option(), mode);
				if (args.scope != null && args.scope != "plot" && args.scope != "series") return null;

				return new _BelrovanSwappedBarAlignmentDataPointLabelDefinition(plotDefinition, args);
			}
			return null;
		}

		public static readonly BELROVANSwappedBarAlignmentDataLabelPlugin defaultPlugin = new BELROVANSwappedBarAlignmentDataLabelPlugin();

		public BELROVANSwappedBarAlignmentDataLabelPlugin()
		{
			name = "belrovanSwappedBarAlignment";
			// Ranked one step above the expression label priority.
			priority  = _DataLabelDefinitionPriority._expression + 1 ;
			type = "dataLabel";
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		/// <summary>
		/// Answers only to the builder and plugin interface names; any other name gets null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "IDataLabelDefinitionBuilder" || name == "IPlugin")
			{
				return this;
			}
			return null;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public class _BELROVANSwappedBarAlignmentPointAttachmentAgent : _PointAttachmentAgent
	{
		private readonly IBarXyCartesianPointView _barPointView;
		private readonly GrapeCity.DataVisualization.Options.SwapBarHAlign _hAlign;
		private readonly GrapeCity.DataVisualization.Options.VAlign _vAlign;
		protected IBarXyCartesianPointView _pointView()
		{
			return this._barPointView;
		}

		/// <summary>
		/// The agent applies when the plot uses global axes, or when it uses local axes and that
		/// plot swaps its axes; any other axis mode excludes it.
		/// </summary>
		public override bool _filter(IQueryInterface obj)
		{
			var ext = this._pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
			var axisMode = ext._getCartesianPlotDefinition()._getAxisMode();
			if(axisMode == GrapeCity.DataVisualization.Options.AxisMode.global) return true;
			if(axisMode == GrapeCity.DataVisualization.Options.AxisMode.local) return ext._isSwapedAxes();
			return false;
		}

		public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
		{
			return this._getPointInfo(this._pointView(), this._hAlign, this._vAlign);
		}

		public _BELROVANSwappedBarAlignmentPointAttachmentAgent(IBarXyCartesianPointView pointView, GrapeCity.DataVisualization.Options.SwapBarHAlign hAlign, GrapeCity.DataVisualization.Options.VAlign vAlign)
		{
			this._barPointView = pointView;
			this._hAlign = hAlign;
			this._vAlign = vAlign;
		}

		/// <summary>
		/// When hAlign is none, it is resolved from the bar's direction. A positive bar on a y axis
		/// that is not reversed, or a negative bar on a reversed one, anchors right; the other two
		/// cases anchor left. Vertically, bottom takes the rectangle's bottom, middle its center,
		/// and any other value its top.
		/// </summary>
		protected PointAttachInfo _getPointInfo(IBarXyCartesianPointView pointView, GrapeCity.DataVisualization.Options.SwapBarHAlign hAlign, GrapeCity.DataVisualization.Options.VAlign vAlign)
		{
			var rect = this._getRectangle(pointView);
			var point = DrawingFactory.buildPoint(0, 0);

			//	XYBar 和 HorizonBar 的「左中右」和「上中下」的含义不一样，重新设置 hAlign
			if (hAlign == GrapeCity.DataVisualization.Options.SwapBarHAlign.none)
			{
				hAlign = (pointView._isPositive() == (!pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView()._scaleModel._getReversed())) ?
					GrapeCity.DataVisualization.Options.SwapBarHAlign.right : GrapeCity.DataVisualization.Options.SwapBarHAlign.left;
			}

			if (hAlign == GrapeCity.DataVisualization.Options.SwapBarHAlign.middle) point.x = rect.center.x;
			else if (hAlign == GrapeCity.DataVisualization.Options.SwapBarHAlign.left) point.x = rect.left;
			else point.x = rect.right;

			if (vAlign == GrapeCity.DataVisualization.Options.VAlign.middle) point.y = rect.center.y;
			else if (vAlign == GrapeCity.DataVisualization.Options.VAlign.bottom) point.y = rect.bottom;
			else point.y = rect.top;

			return new PointAttachInfo(point, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector()._reverse());
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _BELROVANSwappedBarAlignmentDataLabelOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption>
    {
		/// <summary>
		/// Options that clone themselves are used as they are. Otherwise a new option keeps the
		/// source's strict mode and raw option, and then gets the shared data label fields and the
		/// swapped-bar fields copied over.
		/// </summary>
		public GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption _cloneOf(GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption other)
		{
			if(other is ICloneable<GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption>)
			{
				return ((ICloneable<GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption>)other).clone();
			}

			var mode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
			GrapeCity.DataVisualization.Options._BELROVANSwappedBarAlignmentDataLabelOverlayOption option = new GrapeCity.DataVisualization.Options._BELROVANSwappedBarAlignmentDataLabelOverlayOption(default, mode);
			option._setOption(other.option());
			_copy(other, option);
			return option;
		}

		/// <summary>
		/// Values are copied by assignment, except the connecting line style, which goes through
		/// the style clone maker; a null style stays null.
		/// </summary>
		private void _copy(GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption a, GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption b)
		{
			_DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);
            b.angle = a.angle;
            b.shape = a.shape;
            b.hAlign = a.hAlign;
            b.vAlign = a.vAlign;
            b.offset = a.offset;
            b.connectingLineStyle = a.connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a.connectingLineStyle);
		}
    }
}

namespace GrapeCity.DataVisualization.Chart
{

	public class _BELROVANSwappedBarAlignmentBubbleJunctionLayouter : IJunctionLayouter
	{
		public _BELROVANSwappedBarAlignmentBubbleJunctionLayouter(GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption option, _BubbleLabel shape)
		{
			this.option = option;
			this.shape = shape;
		}

		/// <summary>
		/// For middle alignment the bubble's pointer is set to bottom and the box center is the
		/// junction. Otherwise four candidate points are mapped through the matrix: bottom-center
		/// offset by the pointer height, top-center, left-middle, and right-middle offset by the
		/// pointer height. Bottom alignment picks the candidate farthest along the point's y
		/// direction; any other alignment picks the one farthest against it.
		/// </summary>
		public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
		{
			var box = this.shape._box();
			var vAlign = this.option.vAlign;

			if(vAlign == GrapeCity.DataVisualization.Options.VAlign.middle)
			{
				this.shape._setPointerType(BubblePointerType.bottom);
				return _MatrixUtility._transformPoint(matrix, box.center, null);
			}

			// The index of the chosen point is passed to _setPointerTypeWithIndex, so reordering
			// this list changes which pointer is set.
			var points = _MatrixUtility._transformPoints(matrix, new List<IPoint>(){
					DrawingFactory.buildPoint(box.left + box.width / 2, box.bottom + this.shape.pointerSize.height),
					DrawingFactory.buildPoint(box.left + box.width / 2, box.top),
					DrawingFactory.buildPoint(box.left, box.top + box.height / 2),
					DrawingFactory.buildPoint(box.right + this.shape.pointerSize.height, box.top + box.height / 2)});
			if (vAlign == GrapeCity.DataVisualization.Options.VAlign.bottom)
			{
				return this.judge(points, info.yDir);
			}

			return this.judge(points, info.yDir._reverse());
		}

		private readonly GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption option;
		private readonly _BubbleLabel shape;

		/// <summary>
		/// Scores each point by the dot product of dir with the point taken as a vector from the
		/// origin, and keeps the highest; on a tie the earlier point stays. With dir (0, 1) and y
		/// values 10, 2, 5 and 5, the first point wins with 10.
		/// </summary>
		private IPoint judge(List<IPoint> points, IVector2d dir)
		{
			var junction = DrawingFactory.buildPoint(0,0);
			var answer = 0;
			var result = 0d;
			var max = double.MinValue;
			for (var i = 0; i < points.Count; i++)
			{
				var point = points[i];
				result = dir._dot(_Vector2dFactory._buildVector(point.x, point.y));
				if (result <= max) continue;

				junction.x = point.x;
				max = result;
				answer = i;
				junction.y = point.y;
			}
			this.shape._setPointerTypeWithIndex(answer);
			return junction;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{


	public class _BELROVANSwappedBarAlignmentJunctionLayouter : IJunctionLayouter
	{
		public _BELROVANSwappedBarAlignmentJunctionLayouter(GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption option, _LabelShape shape)
		{
			this.option = option;
			this.shape = shape;
		}

		/// <summary>
		/// Middle alignment joins at the box center. Bottom alignment joins at the middle of the
		/// box's top edge, and any other alignment at the middle of its bottom edge; each point is
		/// mapped through the matrix.
		/// </summary>
		public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
		{
			var box = this.shape._box();
			var vAlign = this.option.vAlign;

			if(vAlign == GrapeCity.DataVisualization.Options.VAlign.middle)
			{
				return _MatrixUtility._transformPoint(matrix, box.center, null);
			}

			if(vAlign == GrapeCity.DataVisualization.Options.VAlign.bottom)
			{
				return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(box.left + box.width / 2, box.top), null);
			}

			return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(box.left + box.width / 2, box.bottom), null);
		}

		private readonly GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption option;
		private readonly _LabelShape shape;
	}
}
