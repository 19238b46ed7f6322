/*
 * Holds the styling and direction helpers used when building legend items for path overlays.
 * _XYDirection pairs the vectors for an x direction and a y direction.
 * _AnnotationLegendSymbolStyleBuilder turns an annotation's style into a legend symbol style by
 * copying its stroke settings and fill.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _XYDirection
    {
        public _XYDirection(IVector2d xDir, IVector2d yDir)
        {
            this.xDir = xDir;
            this.yDir = yDir;
        }

        public IVector2d xDir
        {
            get
            {
                return this._xDir;
            }

            set
            {
                this._xDir = value;
            }
        }

        public IVector2d yDir
        {
            get
            {
                return this._yDir;
            }

            set
            {
                this._yDir = value;
            }
        }

        private IVector2d _xDir;

        private IVector2d _yDir;
    }

    /// <summary>
    /// Keeps the annotation style given at construction and builds the symbol style from it on each
    /// call.
    /// </summary>
    internal class _AnnotationLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        public _AnnotationLegendSymbolStyleBuilder(IStyle annotationStyle)
        {
            this._annotationStyle = annotationStyle;
        }

        /// <summary>
        /// Starts from an empty style and copies stroke, fill and strokeDasharray only when the
        /// annotation sets them, so unset fields stay as the empty style left them. The symbol
        /// view, render context and flag do not affect the result.
        /// </summary>
        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext renderContext, bool flag)
        {
            double? none = null;
            IStyle value = _StyleUtility._buildStyle(none, null, none, null, none, null, null);
            if (this._annotationStyle.stroke != null)
            {
                value.stroke = this._annotationStyle.stroke;
            }
            if (this._annotationStyle.fill != null)
            {
                value.fill = this._annotationStyle.fill;
            }
            if (this._annotationStyle.strokeDasharray != null)
            {
                value.strokeDasharray = this._annotationStyle.strokeDasharray;
            }
            // Unlike the other fields, strokeWidth always ends up set: it takes the annotation's
            // width, or 1.0 when the annotation sets none.
            double? strokeWidth = this._annotationStyle.strokeWidth;
            if (strokeWidth != null)
            {
                value.strokeWidth = new double?(strokeWidth.Value);
            }
            else
            {
                value.strokeWidth = new double?(1.0);
            }
            return value;
        }

        private readonly IStyle _annotationStyle;
    }
}
