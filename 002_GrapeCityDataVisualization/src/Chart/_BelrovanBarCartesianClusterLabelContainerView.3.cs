/*
 * Builds one text label for each visible stack cluster of a cartesian plot, then lays the labels
 * out, keeps them within bounds, draws them and hit-tests them. _createLabelViews walks the
 * clusters returned by _BelrovanClusterLabelUtility. For each cluster it evaluates the option's
 * template into a multi-line string, wraps that string in a shape and a
 * _BELROVANClusterLabelFrame, and binds an attachment agent manager to the frame. Layout runs in a
 * fixed order: each label's own layout, then a flip of Invert labels that overshoot the inner plot
 * area, then a shift back into the plot outline. Drawing and hit testing both skip labels that the
 * overlap policy has flagged.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BelrovanBarCartesianClusterLabelContainerView<TOwnerView, TOption, TDefinition> :
		_BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, _BELROVANClusterLabelFrame>, IBoxBounded, IQueryInterface
		where TOwnerView :class, ICartesianPlotView
		where TOption : class, IGCESDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
	{
		public _BelrovanBarCartesianClusterLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
		{

		}

		/// <summary>
		/// Returns an empty list when the owner yields no clusters. A cluster whose label is not
		/// created, because it is invisible or its text is empty, is left out, so list positions
		/// need not match cluster positions.
		/// </summary>
		protected override List<_BELROVANClusterLabelFrame> _createLabelViews()
		{
			var labelViews = new List<_BELROVANClusterLabelFrame>();

			var stackClusterViews = _BelrovanClusterLabelUtility.extractStackClusterView(_owner);

			if (stackClusterViews != null)
			{
				foreach (var barClusterView in stackClusterViews)
				{
					var labelView = _createLabelView(barClusterView);
					if (labelView != null)
					{
						labelViews.push(labelView);
					}
				}
			}

			return labelViews;
		}

		private _BELROVANClusterLabelFrame _createLabelView(IStackClusterView cluster)
		{
			// A new string formatting is built for every cluster from the default built-in
			// builders and the definition's plugin collection. The text proxy then uses it to
			// resolve template values.
			var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);

			return _createLabelView(cluster, stringFormatting);
		}

		private _BELROVANClusterLabelFrame _createLabelView(IStackClusterView cluster, IStringFormatting stringFormatting)
		{
			// An invisible cluster gets no label at all, so it is never laid out, drawn or
			// hit-tested.
			if (!cluster._visible())
			{
				return null;
			}

			var labelOption = (IGCESDataLabelOption)_getOption();

			var valueString = _createLabelContent(cluster, labelOption, stringFormatting);
			// Null means the template produced no lines, and that cluster gets no label.
			if (valueString == null)
			{
				return null;
			}

			var shape = _createShape(valueString, labelOption);

			var labelView = _createBelrovanClusterLabelView(cluster._plotView(), valueString, shape, labelOption);
			if (labelView != null)
			{
				// The manager is built from a radial and a rectangular attachment agent that share
				// the same cluster, option and shape, and it is then bound to the frame.
				var attachmentAgent = new _AttachmentAgentManager(new _BELROVANRadialClusterAttachmentAgent(cluster, labelOption, shape),
															new _BELROVANRectClusterAttachmentAgent(cluster, labelOption, shape));

				if (shape == null || attachmentAgent == null)
				{
					return null;
				}

				labelView._bind(attachmentAgent);
			}

			return labelView;
		}

		private string _createLabelContent(IStackClusterView cluster, IGCESDataLabelOption labelOption, IStringFormatting stringFormatting)
		{
			// A missing template falls back to JsConvert.Defined<string>(). The parsed expression
			// is evaluated against a text proxy over the cluster, together with the plot's plugin
			// options and plugin collection.
			var template = labelOption.template ?? JsConvert.Defined<string>();

			var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();

			var syntaxExpression = syntaxEngine.parse(template);
			var textProxy = new _ClusterLabelTextProxy(cluster, stringFormatting);
			var placeables = _owner._getPlotDefinition()._plotConfigOption.plugins;
			var placeableCollection = _owner._getPlotDefinition()._pluginCollection;
			var labelString = syntaxEngine.evaluate(syntaxExpression, textProxy, placeables, placeableCollection);
			var labelValues = _createLabelStringItems(labelString);
			// The lines are joined back with a line feed, so a template that yields lines A and B
			// becomes A, a line feed, then B. An empty list gives null.
			if (labelValues != null && labelValues.Count > 0)
			{
				return labelValues.join(Symbol.LineFeed);
			}
			return null;
		}

		/// <summary>
		/// Splits the text on line feeds, then rebuilds each line in place by concatenating the
		/// value of every parsed _StringObject. A null input gives an empty list.
		/// </summary>
		private List<string> _createLabelStringItems(string str)
		{
			var lines = new List<string>();
			if (str != null)
			{
				lines = str.split(Symbol.LineFeed);
				for (var k = 0; k < lines.Count; k++)
				{
					var items = _StringObject._parse(lines.get(k));
					var newLine = "";
					foreach (var stringObject in items)
					{
						newLine += stringObject.value;
					}
					lines.set(k, newLine);
				}
			}

			return lines;
		}

		private _BELROVANClusterLabelFrame _createBelrovanClusterLabelView(IPlotView owner, string text, IGCESLabelShapePrototype shape, IGCESDataLabelOption option)
		{
			// The offsets are applied only when the option's offset parses to a coordinate;
			// otherwise the frame keeps its own defaults.
			var _offset = _AnnotationLib._parseCoordinateValue(option.offset);

			var view = new _BELROVANClusterLabelFrame(owner, text, option);
			if (_offset != null)
			{
				view.xOffset = _offset.x;
				view.yOffset = _offset.y;
			}

			view._setContent(shape);

			// An explicit shape content in the option replaces the frame's shape, after the
			// content has been set.
			if (option.shape != null && option.shape.content != null)
			{
				view.shape = option.shape.content;
			}
			return view;
		}

		/// <summary>
		/// The shape takes its text style and alignment from the option, and the option's style
		/// becomes its background. labelCenter and shapeScale are read as pairs, index 0 then index
		/// 1, and each is applied only when present. The option's position is applied last.
		/// </summary>
		private IGCESLabelShapePrototype _createShape(string valueString, IGCESDataLabelOption option)
		{
			var shape = new _BELROVANLabelShape(valueString, _buildTextStyle(option), _getTextAlignment(option));

			shape.backgroundStyle = option.style;

			if (option.shape != null)
			{
				if (option.shape.labelCenter != null)
				{
					shape._setShapeLocation(option.shape.labelCenter.get(0), option.shape.labelCenter.get(1));
				}
			}

			if (option.shape != null)
			{
				if (option.shape.shapeScale != null)
				{
					shape._setShapeScale(option.shape.shapeScale.get(0), option.shape.shapeScale.get(1));
				}
			}

			shape._position(option.position);

			return shape;
		}

		/// <summary>
		/// Order matters here. The boundary check reads the boxes produced by the first pass, and
		/// the outline shift reads the boxes after any relayout, so the shift gives the final
		/// placement.
		/// </summary>
		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			// 1.布局文字
			foreach (var label in _labelViews)
			{
				label._layoutLabel(render, context);
			}

			// 2.检查label是否超出plotarea
			_labelsBoundaryAdjust(render, _owner, _labelViews, context);

			// 3.对label进行判断是否超出outline
			_labelsVerticalAdjust(render, _owner, _labelViews, context);
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			// 4.绘制文字
			if (context._renderLabel)
			{
				// The overlap policy runs first so that each label's overlap flag is current.
				// Labels flagged true are not drawn; labels whose flag is null or false are drawn.
				_getOverlapPolicy()._applyOverlap(this);

				foreach (var label in _labelViews)
				{
					var overlap = label._getOverlap();
					if (overlap == null || !overlap.Value)
					{
						label._render(render, context);
					}
				}
			}
		}

		/// <summary>
		/// Labels are tried in reverse order, so a label drawn later, and therefore on top, wins
		/// where boxes overlap. A different z-level never matches, and an overlapped label is
		/// skipped.
		/// </summary>
		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (_zLevel != currentZLevel)
			{
				return null;
			}
			foreach (var label in _labelViews.concat().reverse())
			{
				if (label != null)
				{
					var overlap = label._getOverlap();
					if (overlap != null && overlap == true)
					{
						continue;
					}

					var hitResult = label._hitTest(point, currentZLevel, prediction);
					if (hitResult != null)
					{
						return hitResult;
					}
				}
			}
			return null;
		}

		public override IRectangle _getBoundingRectangle()
		{
			// Returns the union of the boxes of visible labels that expose a box-bounded
			// interface. The result is null when no label qualifies, for example when every
			// cluster is hidden.
			var boundingRects = new List<IRectangle>();
			foreach (var label in _labelViews)
			{
				if (label._isVisible())
				{
					var boundable = (label.queryInterface(InterfaceName.BoxBounded) as IBoxBounded);
					if (boundable != null)
					{
						boundingRects.push(boundable._getBoundingRectangle());
					}
				}
			}

			if (boundingRects.Count > 0)
			{
				return _RectangleUtility._unionOfRectangles(boundingRects.toArray());
			}

			return null;
		}

		private void _labelsBoundaryAdjust(IRender render, TOwnerView plotView, List<_BELROVANClusterLabelFrame> labels, IRenderContext context)
		{
			var innerPlotAreaRect = context._innerPlotAreaRect;
			if (innerPlotAreaRect == null)
			{
				return;
			}

			// Tolerances in the order top, right, bottom, left. A label may overshoot the inner
			// plot area by up to 30 on a side before it is moved.
			var allowableLabelVerticalBoundaryList = new List<double>() { 30, 30, 30, 30 };

			// With swapped axes only left and right overshoot is checked; otherwise only top and
			// bottom are checked.
			var swapAxes = plotView._getSwapAxes();

			foreach (var label in labels)
			{
				IRectangle boundingRect = null;
				bool exceedsPlotArea;
				// Only labels whose option position is Invert are checked. Other labels, and
				// Invert labels without a box, are left untouched.
				switch (label.option.position)
				{
					case BELROVANPosition.Invert:
						// 获取label文本的boundingRect
						boundingRect = label._getBoundingRectangle();
						if (boundingRect == null)
						{
							break;
						}

						exceedsPlotArea = false;

						// 标签超出plotarea就改position
						if (swapAxes)
						{
							if ((innerPlotAreaRect.left - boundingRect.left) > allowableLabelVerticalBoundaryList.get(3) || (boundingRect.right - innerPlotAreaRect.right) > allowableLabelVerticalBoundaryList.get(1))
							{
								exceedsPlotArea = true;
							}
						}
						else
						{
							// Example: a plot-area top of 50 and a label top of 10 give 40, which
							// exceeds 30, so the label is laid out again with Inner.
							if ((innerPlotAreaRect.top - boundingRect.top) > allowableLabelVerticalBoundaryList.get(0) || (boundingRect.bottom - innerPlotAreaRect.bottom) > allowableLabelVerticalBoundaryList.get(2))
							{
								exceedsPlotArea = true;
							}
						}

						if (exceedsPlotArea)
						{
							((IRotatableLabelShapePrototype)label._getContent())._position(BELROVANPosition.Inner);

							label._layoutLabel(render, context);

							// 恢复
							((IRotatableLabelShapePrototype)label._getContent())._position(BELROVANPosition.Invert);
						}

						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Shifts each label back inside the plot outline. Top is checked before bottom, and left
		/// before right. A label taller or wider than the outline can therefore still overshoot one
		/// edge. Example: an outline top of 0 and a label top of -12 give a downward shift of 12.
		/// </summary>
		private void _labelsVerticalAdjust(IRender render, TOwnerView plotView, List<_BELROVANClusterLabelFrame> labels, IRenderContext context)
		{
			var outline = plotView._getOutlineRectangle();
			if (outline == null)
			{
				return;
			}
			foreach (var label in labels)
			{
				var boundingRect = label._getBoundingRectangle();
				if (boundingRect != null)
				{
					var labelTranslateX = 0d;
					var labelTranslateY = 0d;

					if (boundingRect.top < outline.top)
					{
						labelTranslateY = outline.top - boundingRect.top;
					}
					else if (boundingRect.bottom > outline.bottom)
					{
						labelTranslateY = outline.bottom - boundingRect.bottom;
					}

					if (boundingRect.left < outline.left)
					{
						labelTranslateX = outline.left - boundingRect.left;
					}
					else if (boundingRect.right > outline.right)
					{
						labelTranslateX = outline.right - boundingRect.right;
					}

					// A label that is already inside gets a zero translation on both axes.
					label._translate(labelTranslateX, labelTranslateY);
				}
			}
		}

		public override OverlappingLabels _getOverlappingLabels()
		{
			var overlappingLabels = _getOption().overlappingLabels;
			// An unset option, meaning the enum's default value, is reported as none.
			if (overlappingLabels == default(OverlappingLabels))
			{
				return OverlappingLabels.none;
			}

			return overlappingLabels;
		}

		/// <summary>
		/// Only two interface names are answered. DataLabelContainerView returns this container,
		/// BoxBounded returns a wrapper made by _BoxBounded._pack, and any other name yields null.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == InterfaceName.DataLabelContainerView)
			{
				return this;
			}

			if (name == InterfaceName.BoxBounded)
			{
				return _BoxBounded._pack(this);
			}

			return null;
		}
	}
}
