/*
 * Decides whether an annotation overlay item should take its color from the palette, based on the
 * overlay option's type and on which style colors are set explicitly.
 */
using GrapeCity.DataVisualization.Chart.Overlay;
using GrapeCity.DataVisualization.Concentrator;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnnotationOverlayItemViewColorBuilder
    {
        private readonly IAnnotationOverlayView _annotaionOverlayView;
        public _AnnotationOverlayItemViewColorBuilder(IAnnotationOverlayView annotaionOverlayView)
        {
            _annotaionOverlayView = annotaionOverlayView;
        }

        /// <summary>
        /// Returns false when no overlay view was given.
        /// </summary>
        public bool _shouldApplyColorFromPalette()
        {
            if(_annotaionOverlayView == null)
            {
                return false;
            }

            IAnnotationOverlayOption option = _annotaionOverlayView._getAnnotationOverlayDefinition()._getAnnotationOverlayOption();

            var type = option.type;

            // A "line" annotation uses the palette unless a style stroke is set.
            if (type == "line")
            {
                if (option.style != null)
                {
                    return option.style.stroke == null;
                }

                return true;
            }
            else if (type == "highlight" || type == "referenceBand")
            {
                // "highlight" and "referenceBand" use the palette unless a style fill or stroke is
                // set.
                if (option.style != null)
                {
                    if (option.style.fill != null || option.style.stroke != null)
                    {
                        return false;
                    }
                }
                return true;
            }


            // Any other type never uses the palette.
            return false;
        }
    }
}
