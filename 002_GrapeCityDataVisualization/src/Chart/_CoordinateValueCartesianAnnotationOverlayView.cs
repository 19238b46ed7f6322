/*
 * Creates one annotation item view per overlay group view, for an overlay whose position comes
 * from a parsed coordinate value rather than from data points. _buildOverlayItemViews runs the
 * base build first. It then walks the group views, parses the definition's pointPath for each one,
 * and asks _createOverlayItemView for an item. That method picks a concrete item class by the
 * overlay's _type() and binds the coordinate value to it. Subclasses override
 * _createOverlayItemView to change which items are made, and the build loop only appends the
 * non-null results.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CoordinateValueCartesianAnnotationOverlayView : _CartesianAnnotationOverlayView<GrapeCity.DataVisualization.Chart.ICartesianPlotView>
	{
		public _CoordinateValueCartesianAnnotationOverlayView(GrapeCity.DataVisualization.Chart.ICartesianPlotView ownerView, GrapeCity.DataVisualization.Chart.IAnnotationOverlayDefinition definition) : base(ownerView, definition)
		{
		}

		/// <summary>
		/// Virtual hook used by the build loop. The coordinate value is bound only when an item was
		/// created, so an unknown type gives null and no bind call.
		/// </summary>
		protected virtual GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView _createOverlayItemView(GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView)
		{
			var overlayItemView = this.__createOverlayItemView(this, overlayGroupView);
			if (overlayItemView != null)
			{
				overlayItemView._bindCoordinateValue(coordinateValue);
			}
			return overlayItemView;
		}

		/// <summary>
		/// Maps _type() to one of four concrete item views by comparing it with the
		/// __CoordinateValueFactory constants. The first match wins, and each new item gets this
		/// overlay and the group view as its owners.
		/// </summary>
		private GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView __createOverlayItemView(GrapeCity.DataVisualization.Chart._CoordinateValueCartesianAnnotationOverlayView self, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView)
		{
			var type = self._type();

			if (type == (__CoordinateValueFactory.TYPE_RECTANGLE))

			{
				return new GrapeCity.DataVisualization.Chart._CartesianCoordinateValueRectangleAnnotationOverlayItemView(self, overlayGroupView);
			}
			if (type == (__CoordinateValueFactory.TYPE_ELLIPSE))

			{
				return new GrapeCity.DataVisualization.Chart._CartesianCoordinateValueEllipseAnnotationOverlayItemView(self, overlayGroupView);
			}
			if (type == (__CoordinateValueFactory.TYPE_IMAGE))

			{
				return new GrapeCity.DataVisualization.Chart._CartesianCoordinateValueImageAnnotationOverlayItemView(self, overlayGroupView);
			}
			if (type == (__CoordinateValueFactory.TYPE_PATH))

			{
				return new GrapeCity.DataVisualization.Chart._CartesianCoordinateValuePathAnnotationOverlayItemView(self, overlayGroupView);
			}

			// Any other type ends here, and the callers read null as "no item for this group".
			return null;
		}

		public override void _buildOverlayItemViews()
		{
			GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView overlayItemView = default(GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView);
			// The base build runs before this overlay adds its own items to the annotation item
			// view list.
			base._buildOverlayItemViews();
			foreach (var overlayGroupView in this._getGroupViews())
			{
				// The pointPath is read and parsed again on each pass. A null result stops the
				// whole loop at that group, so later groups get no item either.
				GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue = GrapeCity.DataVisualization.Chart.AnnotationLib._parseCoordinateValue((this._definition._getAnnotationOverlayOption()).pointPath);
				if (coordinateValue == null)
				{
					break;
				}
				overlayItemView = this._createOverlayItemView(coordinateValue, overlayGroupView);
				if (overlayItemView != null)
				{
					// Only created items are appended, so the list never holds null entries from
					// an unknown type.
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(this._getAnnotationOverlayItemViews(),overlayItemView);
				}
			}
		}
	}
}
