/*
 * Builds text annotations placed by coordinate values, and merges texts that share a group name
 * and an equal coordinate value. When an item is created, the overlay views of the plot are
 * searched for another text coordinate overlay with the same groupName that holds a text point
 * item at an equal coordinate. A match makes a grouped item attached to that host, and otherwise a
 * standalone text item is made. Layout only processes the text point items, inside one render
 * transform.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextCoordinateCartesianAnnotationOverlayView : GrapeCity.DataVisualization.Chart._CoordinateValueCartesianAnnotationOverlayView, GrapeCity.DataVisualization.Chart.ITextCoordinateCartesianAnnotationOverlayView
	{
		public _TextCoordinateCartesianAnnotationOverlayView(GrapeCity.DataVisualization.Chart.ICartesianPlotView ownerView, GrapeCity.DataVisualization.Chart.ITextAnnotationOverlayDefinition definition) : base(ownerView, definition)
		{
		}

		public GrapeCity.DataVisualization.Chart.ITextAnnotationOverlayDefinition _textAnnotationOverlayDefinition()
		{
			return this._definition as GrapeCity.DataVisualization.Chart.ITextAnnotationOverlayDefinition;
		}

		protected override GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView _createOverlayItemView(GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView)
		{
			// Calls the private three-argument overload and not itself, and binds the coordinate
			// value only when an item was made.
			var overlayItemView = this._createOverlayItemView(this, overlayGroupView, coordinateValue);
			if (overlayItemView != null)
			{
				overlayItemView._bindCoordinateValue(coordinateValue);
			}
			return overlayItemView;
		}

		/// <summary>
		/// Walks the plot's overlay views and skips any view that is not a text coordinate
		/// Cartesian annotation overlay. On the first text point item whose coordinate value is
		/// equal, it stores the item and sets _cancel to stop the walk. It returns null when
		/// nothing matches.
		/// </summary>
		private GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView _searchSameItemView(GrapeCity.DataVisualization.Chart.IPlotView plotView, GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue, string groupName)
		{
			GrapeCity.DataVisualization.TypeScript.exparam<GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView> p = default(GrapeCity.DataVisualization.TypeScript.exparam<GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView>);
			p = new GrapeCity.DataVisualization.TypeScript.exparam<GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView>();
			{
				plotView._traverseOverlayView(delegate(GrapeCity.DataVisualization.Chart.IOverlayView view, GrapeCity.DataVisualization.TypeScript.exparam<GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView> context)
				{
					{
						if (!(view is GrapeCity.DataVisualization.Chart.IAnnotationOverlayView))
						{
							return;
						}
						if (!(view is GrapeCity.DataVisualization.Chart.IAnnotationCartesianOverlayView))
						{
							return;
						}
						if (!(view is GrapeCity.DataVisualization.Chart.ITextCoordinateCartesianAnnotationOverlayView))
						{
							return;
						}
						var another = view as GrapeCity.DataVisualization.Chart.ITextCoordinateCartesianAnnotationOverlayView;
						// Group names are compared with string ==, which is ordinal and
						// case-sensitive.
						if (!(another._textAnnotationOverlayDefinition()._getTextGroupOverlayOption().groupName == groupName))
						{
							return;
						}
						foreach (var which in another._getAnnotationOverlayItemViews())
						{
							if (which is GrapeCity.DataVisualization.Chart._TextXyCoordinatePointAnnotationOverlayItemView)
							{
								// Equality is decided by the shared coordinate value comparer and
								// not by reference.
								if (GrapeCity.DataVisualization.Chart._CoordinateValueEqualityComparer._coordinateValueEqualityComparer._equalsWith(coordinateValue, ((GrapeCity.DataVisualization.Chart._TextXyCoordinatePointAnnotationOverlayItemView) which)._coordinateValue()))
								{
									context.value = which as GrapeCity.DataVisualization.Chart._TextXyCoordinatePointAnnotationOverlayItemView;
									context._cancel = true;
									return;
								}
							}
						}
					}
				}, p);
			}
			return p.value;
		}

		private GrapeCity.DataVisualization.Chart.IXyCoordinateValueCartesianAnnotationOverlayItemView _createOverlayItemView(GrapeCity.DataVisualization.Chart.ITextCoordinateCartesianAnnotationOverlayView self, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView, GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue)
		{
			var groupName = self._textAnnotationOverlayDefinition()._getTextGroupOverlayOption().groupName;
			// A null group name skips the search, so the item is always standalone. The name, null
			// or not, is passed on to the standalone item.
			if (groupName != null)
			{
				var itemView = this._searchSameItemView(self._getCartesianPlotView(), coordinateValue, groupName);
				if (itemView != null)
				{
					return new GrapeCity.DataVisualization.Chart._GroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView(self, overlayGroupView, itemView);
				}
			}
			return new GrapeCity.DataVisualization.Chart._TextXyCoordinateValueAnnotationOverlayItemView(self, overlayGroupView, groupName);
		}

		protected override void _layoutContent(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRenderContext context)
		{
			// The begin and restore calls bracket all item layouts, so transforms made by one item
			// do not remain after the loop.
			render.beginTransform();
			{
				foreach (var annotationOverlayItemView in this._getAnnotationOverlayItemViews())
				{
					// Only text point items are laid out here, and items of any other type in the
					// list are skipped.
					if (annotationOverlayItemView is GrapeCity.DataVisualization.Chart._TextXyCoordinatePointAnnotationOverlayItemView)
					{
						((GrapeCity.DataVisualization.Chart._TextXyCoordinatePointAnnotationOverlayItemView) annotationOverlayItemView)._layout(render, context);
					}
				}
			}
			render.restoreTransform();
		}
	}
}
