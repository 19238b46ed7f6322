/*
 * Decides whether an annotation overlay should take its color from the palette, based on its shape
 * type and which style colors it already sets.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;
 
namespace GrapeCity.DataVisualization.Chart
{
    public class _AnnotationOverlayItemViewColorBuilder
	{
		private readonly IAnnotationOverlayView _annotaionOverlayView;

		public _AnnotationOverlayItemViewColorBuilder(IAnnotationOverlayView annotaionOverlayView)
		{
			this._annotaionOverlayView = annotaionOverlayView;
		}

		/// <summary>
		/// Returns false when there is no overlay view or the type is not rect, polyline, circle or
		/// ellipse.
		/// </summary>
		public bool _shouldApplyColorFromPalette()
		{
			if (!(this._annotaionOverlayView != null))
			{
				return false;
			}
			IAnnotationOverlayOption annotationOverlayOption = this._annotaionOverlayView._getAnnotationOverlayOption();
			string type = annotationOverlayOption.type;
			// Line-like shapes take the palette color unless a stroke is set.
			if (type == "rect" || type == "polyline")
			{
				if (annotationOverlayOption.style != null)
				{
					IStyleOption style = annotationOverlayOption.style;
					return style.stroke == null;
				}
				return true;
			}
			if (!("circle" == type || "ellipse" == type))
			{
				return false;
			}
			// Circles and ellipses keep palette coloring unless their style sets both fill and
			// stroke; a stroke alone still returns true.
			if (annotationOverlayOption.style != null)
			{
				IStyleOption item = annotationOverlayOption.style;
				if (item.fill != null)
				{
					IStyleOption style1 = annotationOverlayOption.style;
					return style1.stroke == null;
				}
			}
			return true;
		}
	}
}
