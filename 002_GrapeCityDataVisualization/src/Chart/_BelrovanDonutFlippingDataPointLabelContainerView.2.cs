/*
 * Builds data point labels for radial bar points in plots whose axes are not swapped. Each
 * qualifying point gets a label frame styled from its text option, filled with shaped or bubble
 * content, and bound to an attachment agent that places it by the option's placement and position.
 * Points that fail any check get no label.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanDonutFlippingDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IDataLabelDefinition, IDataLabelView>
	{
        public _BelrovanDonutFlippingDataPointLabelContainerView(IPlotView plotView, IDataLabelDefinition definition) :
            base(plotView, definition)
        {

        }

		/// <summary>
		/// Label content is read first, so a point without it is dropped before the type and axis
		/// checks run.
		/// </summary>
		protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
		{
			var dataLabelContent = pointView._dataLabel();
			if (dataLabelContent == null)
				return null;

			if (!(pointView is IBarRadialCartesianPointView))
				return null;
			if (pointView._getPlotView()._getDefinition()._plotConfigOption.swapAxes)
				return null;
			var option = (pointView as IBarRadialCartesianPointView)._getTextOption() as IGCESDonutFlippingDataLabelOption;
			var dataLabel = _createGeneralDataLabel(pointView, option);


			if (dataLabel != null)
			{
				// Content and binding are only applied when a frame was made; if content building
				// yields null, the whole label is discarded rather than returned empty.
				var content = _createDataPointLabelContent(dataLabelContent, option);
				var annotationAgentManager = new _AttachmentAgentManager(new _BELROVANDonutFlippingPointAttachmentAgent(pointView as IBarRadialCartesianPointView, option.placement, option.position));
				if (content == null || annotationAgentManager == null)
					return null;
				dataLabel._setContent(content);
				dataLabel._bind(annotationAgentManager);
			}
			return dataLabel;
		}

		private GeneralPointDataLabelFrame _createGeneralDataLabel(IPointView view, IGCESDonutFlippingDataLabelOption option)
		{
			// Offsets are set only when the option's offset parses to a coordinate; otherwise the
			// frame keeps its own offset values.
			var dataLabel = new GeneralPointDataLabelFrame(view, option.connectingLineStyle);
			dataLabel.relativeRotate = option.relativeAngle;

			var offset = AnnotationLib._parseCoordinateValue(option.offset);
			if (offset != null)
			{
				dataLabel.xOffset = offset.x;
				dataLabel.yOffset = offset.y;
			}
			dataLabel.rotate = option.angle;
			return dataLabel;
		}

		private ILabelShapePrototype _createDataPointLabelContent(IDataLabelContent dataLabelContent, IGCESDonutFlippingDataLabelOption option)
		{
			// Any shape other than Bubble gets a shaped label with its own text style. The Bubble
			// shape falls through to a bubble label.
			if (option.shape != DataLabelShapeType.Bubble)
			{
				var content = new _LabelShape(dataLabelContent.text, _buildTextStyle(option));
				content.backgroundStyle = option.style;
				// Each junction layouter receives both the option and the content it belongs to.
				content.junctionLayouter = new _BELROVANDonutFlippingJunctionLayouter(option, content);
				return content;
			}
			else
			{
				var content = new _BubbleLabel(dataLabelContent.text);
				content.junctionLayouter = new _BELROVANDonutFlippingBubbleJunctionLayouter(option, content);
				// The bubble takes the option's text style as is, while shaped labels get one
				// built by _buildTextStyle.
				content.textStyle = option.textStyle;
				content.backgroundStyle = option.style;
				return content;
			}
		}

	}
}
