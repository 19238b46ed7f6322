/*
 * Builds, lays out and draws the data labels of a plot's point views. For each point view,
 * _createDataPointLabelView builds a label shape and a text frame, then binds the frame to
 * attachment agents chosen by the point's kind; points of other kinds get no label. _layoutContent
 * runs the base layout, pulls "Inside" labels that spill past the inner plot area back in, shifts
 * every label's box into the plot outline, then initialises a smart layouter that is created once
 * and kept. _drawView then draws through that layouter or an overlap policy, depending on the
 * overlapping-labels mode, and skips labels marked as overlapped.
 */
using GrapeCity.DataVisualization;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
	public class _BELROVANDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IBelrovanDataLabelDefinition, _BELROVANDataLabelFrame>  {
		public _BELROVANDataPointLabelContainerView(IPlotView plotView, IBelrovanDataLabelDefinition definition): base(plotView, definition) {}

		/// <summary>
		/// Created on the first _layoutContent call and reused afterwards; smart-mode drawing
		/// relies on _layoutContent having run first so that this is set and initialised.
		/// </summary>
		IGCESLineSmartLayouter _smartLayouter;

		protected override _BELROVANDataLabelFrame _createDataPointLabelView(IPointView pointView) {
			var dataLabel = pointView._dataLabel();
			if (dataLabel == null) {
				return null;
			}
			if (!(pointView is ICartesianPointView || pointView is ISunburstPointView)) {
				return null;
			}
			var option = pointView._getTextOption() as IGCESDataLabelOption;
			IGCESLabelShapePrototype shape = null;
			_BELROVANDataLabelFrame textView = null;
			{
				shape = _buildLabelShape(dataLabel, pointView, option);
				textView = _buildLabelTextView(pointView, shape, option);
				if (shape != null || textView != null)
				{
					IAttachmentAgentManager agentManager = null;
					// The radial bar test comes before the plain bar test, so a view that matches
					// both gets the donut agent.
					if (pointView is ICartesianPointView)
					{
						if (pointView is ISymbolCartesianPointView)
						{
							// Symbol points get two agents, one for the symbol and one for its
							// rectangle.
							agentManager = new _AttachmentAgentManager(new _AttachmentAgent[]
							{
								new _BelrovanCartesianSymbolPointAttachmentAgent<ISymbolCartesianPointView>((ISymbolCartesianPointView)pointView, option, shape),
								new _BelrovanRectangleViewPointAttachmentAgent<ISymbolCartesianPointView>((ISymbolCartesianPointView)pointView, option, shape)
							});
						}
						else if (pointView is IBarRadialCartesianPointView)
						{
							agentManager = new _AttachmentAgentManager(new _AttachmentAgent[]
							{
								new _BelrovanCartesianDonutPointViewAttachmentAgent<IBarRadialCartesianPointView>((IBarRadialCartesianPointView)pointView, option, shape)
							});
						}
						else if (pointView is IBarCartesianPointView)
						{
							agentManager = new _AttachmentAgentManager(new _AttachmentAgent[]
							{
								new _BelrovanRectangleViewPointAttachmentAgent<IBarCartesianPointView>((IBarCartesianPointView)pointView, option, shape)
							});
						}
					}
					else if (pointView is ISunburstPointView)
					{
						agentManager = new _AttachmentAgentManager(new _AttachmentAgent[]
						{
							new _BelrovanSunburstDonutPointViewAttachmentAgent<ISunburstPointView>((ISunburstPointView)pointView, option, shape),
						});
					}
					// A cartesian point that is neither symbol, radial bar nor bar leaves
					// agentManager null, so it gets no label.
					if ((shape == null) || agentManager == null)
					{
						return null;
					}
					textView._bind(agentManager);
				}
			}
			return textView;
		}

		_BELROVANDataLabelFrame _buildLabelTextView(IPointView pointView, IGCESLabelShapePrototype shape, IGCESDataLabelOption option)
		{
			var textView = new _BELROVANDataLabelFrame(pointView, option);
			if (shape != null)
			{
				// The offset is applied only when a shape exists; an offset that does not parse
				// leaves the frame's offsets as they were.
				ICoordinateValue offset = AnnotationLib._parseCoordinateValue(option.offset);
				if (!(offset == null))
				{
					textView.xOffset = offset.x;
					textView.yOffset = offset.y;
				}
				textView._setContent(shape);
			}
			if(option.shape != null && option.shape.content != null)
			{
				textView.shape = option.shape.content;
			}
			return textView;
		}

		IGCESLabelShapePrototype _buildLabelShape(IDataLabelContent content, IPointView pointView, IGCESDataLabelOption option)
		{
			var shape = new _BELROVANLabelShape(content.text, _buildTextStyle(option), _getTextAlignment(option));
			shape.backgroundStyle = option.style;
			if (option.shape != null)
			{
			   	if(option.shape.labelCenter != null)
				{
					// labelCenter and shapeScale are read as two-element pairs, index 0 then index
					// 1.
					shape._setShapeLocation(ArrayExtension.get(option.shape.labelCenter, 0), ArrayExtension.get(option.shape.labelCenter, 1));
				}
				if(option.shape.shapeScale != null)
				{
			   		shape._setShapeScale(ArrayExtension.get(option.shape.shapeScale, 0), ArrayExtension.get(option.shape.shapeScale, 1));
				}
			}
			shape._position(option.position);
			return shape;
		}

		List<_BELROVANDataLabelFrame> _allLabelViews()
		{
			return _labelViews;
		}

		protected override void _layoutContent(IRender render, IRenderContext context) {
			base._layoutContent(render, context);
			// Order matters: the inside pass re-lays some labels, and the outline pass then
			// translates the resulting boxes.
			_keepInsideLabelSmartLayout(render, _owner, _allLabelViews(), context);
			_keepRectWholeInCartesianPlotSmartLayout(render, _owner, _allLabelViews(), context);
			if (_smartLayouter == null)
			{
				_smartLayouter = _BELROVANSmartLayoutBuilder.build(_owner, _definition._getBelrovanDataLabelOption());
			}
			_smartLayouter._init(_allLabelViews(), context);
		}

		protected override void _drawView(IRender render, IRenderContext context) {
			if (!context._renderLabel)
			{
				return;
			}
			// The smart mode draws through the smart layouter callback; the hide and on-top
			// modes mark overlaps first, then draw the labels that are left.
			if (_definition._getDataLabelOption().overlappingLabels == OverlappingLabels.Smart)
			{
				// Drawing happens inside the callback handed to the layouter, not directly here.
				_smartLayouter._layout(() => _drawAfterLableSmartLayout(render, context), context);
			}
			else if (_definition._getDataLabelOption().overlappingLabels == OverlappingLabels.Hide || _definition._getDataLabelOption().overlappingLabels == OverlappingLabels.OnTop)
			{
				_getOverlapPolicy()._applyOverlap(this);
				this._drawAfterLableSmartLayout(render, context);
			}
			else
			{
				this._drawAfterLableSmartLayout(render, context);
			}
		}

		protected override ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
		{
			// OnTop is mapped to Hide, so both modes use the same policy, which marks overlapped
			// labels that the draw loop then skips.
			if (overlappingLabels == OverlappingLabels.OnTop)
			{
				overlappingLabels = OverlappingLabels.Hide;
			}
			return base._createOverlapPolicy(overlappingLabels);
		}

		void _drawAfterLableSmartLayout(IRender render, IRenderContext context)
		{
			foreach (var label in this._allLabelViews())
			{
				var overlap = label._getOverlap();
				// The overlap flag is nullable; null means the label was never marked, so it is
				// drawn.
				if (overlap != null && overlap.Value)
				{
					continue;
				}
				label._render(render, context);
			}
		}

		/// <summary>
		/// Only cartesian plots in cartesian axis mode, or an unlisted mode, keep labels inside.
		/// Radial, polygonal and non-cartesian plots do not.
		/// </summary>
		bool _labelShouldStayInside(IPlotView plotView)
		{
			if (plotView is ICartesianPlotView)
			{
				var axisMode = plotView._getDefinition()._plotConfigOption.axisMode;
				switch (axisMode)
				{
					case AxisMode.Polygonal:
					case AxisMode.Radial:
						return false;
					case AxisMode.Cartesian:
					default:
						return true;
				}
			}
			return false;
		}

		void _keepInsideLabelSmartLayout(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> textViews, IRenderContext context)
		{
			if (!_labelShouldStayInside(plotView))
			{
				return;
			}
			var labelPlotRect = context._innerPlotAreaRect;
			if (labelPlotRect == null)
			{
				return;
			}
			// Allowed overflow per side; index 0 is used for top or left, 1 for right and 2 for
			// bottom. Example: plot top 50 and label top 35 gives 15 > 10, so the label is moved;
			// label top 45 gives 5, so it stays.
			List<double> allowedVOverOtherDirections = new List<double>(4) { 10, 10, 10, 10 };
			var cartesianPlotView = plotView as ICartesianPlotView;
			// With swapped axes only left and right overflow is tested, otherwise only top and
			// bottom.
			var isSwapedAxes = cartesianPlotView._isSwapedAxes();
			foreach (var v in textViews)
			{
				var boundingRect = v._getBoundingRectangle();
				if (boundingRect == null)
				{
					continue;
				}
				// Only labels whose option asks for the Inside position are moved.
				if (v.option.position != BELROVANPosition.Inside)
				{
					continue;
				}
				bool moveInside = false;
				if (isSwapedAxes)
				{
					if ((labelPlotRect.left - boundingRect.left > ArrayExtension.get(allowedVOverOtherDirections, 0))
						|| (boundingRect.right - labelPlotRect.right > ArrayExtension.get(allowedVOverOtherDirections, 1)))
					{
						moveInside = true;
					}
				}
				else
				{
					if ((labelPlotRect.top - boundingRect.top > ArrayExtension.get(allowedVOverOtherDirections, 0))
						|| (boundingRect.bottom - labelPlotRect.bottom > ArrayExtension.get(allowedVOverOtherDirections, 2)))
					{
						moveInside = true;
					}
				}
				if (!moveInside)
				{
					continue;
				}
				// The content is assumed to be a rotatable shape; it is reset to Inside and the
				// frame is laid out again.
				var textShape = (IRotatableLabelShapePrototype)v._getContent();
				textShape._position(BELROVANPosition.Inside);
				v._layoutLabel(render, context);
				textShape._position(BELROVANPosition.Inside);
			}
		}

		void _keepRectWholeInCartesianPlotSmartLayout(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> textViews, IRenderContext context)
		{
			if (!_labelShouldStayInside(plotView))
			{
				return;
			}
			var plotRect = (plotView as ICartesianPlotView)._getOutlineRectangle();
			if (plotRect == null)
			{
				return;
			}
			foreach (var v in textViews)
			{
				var boundingRect = v._getBoundingRectangle();
				if (boundingRect == null)
				{
					continue;
				}
				double dy = 0;
				{
					// Top is tested before bottom, so a label taller than the plot is aligned by
					// its top. Example: plot bottom 300 and label bottom 310 gives dy = -10,
					// moving the label up.
					if (boundingRect.top < plotRect.top)
					{
						dy = plotRect.top - boundingRect.top;
					}
					else if (boundingRect.bottom > plotRect.bottom)
					{
						dy = plotRect.bottom - boundingRect.bottom;
					}
				}
				double dx = 0;
				if (boundingRect.left < plotRect.left)
				{
					dx = plotRect.left - boundingRect.left;
				}
				else if (boundingRect.right > plotRect.right)
				{
					dx = plotRect.right - boundingRect.right;
				}
				// Labels already inside get dx = dy = 0.
				v._translate(dx, dy);
			}
		}
	}
}
