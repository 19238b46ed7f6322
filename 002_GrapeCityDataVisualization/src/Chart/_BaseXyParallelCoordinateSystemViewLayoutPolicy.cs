/*
 * Computes a minimum size for a parallel coordinate system view from a size option, with each
 * dimension measured against an inner rectangle. Percentage values are clamped to at most 1 and
 * scaled by the matching rectangle dimension, and pixel values are capped at that dimension.
 * Subclasses inherit this helper as part of the base coordinate system layout policy.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseXyParallelCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IXyParallelCoordinateSystemView>
    {
        protected ISize _calculateMinSizeValue(IRectangle innerRectangle, ISizeOption minSizeOption)
        {
            if (minSizeOption == null)
            {
                // A missing option yields null rather than a zero size.
                return null;
            }

            // Each dimension starts at 0 and stays 0 when its option is missing, not positive, or
            // neither a percentage nor a pixel value.
            var result = DrawingFactory.buildSize(0, 0);
            IValueOption heightOption = minSizeOption.height;
            if (heightOption != null)
            {
                if (heightOption.type == ValueOptionType.Percentage && heightOption.value > 0)
                {
                    // Percentages above 1 are clamped to 1: against a rectangle 200 high, 1.5
                    // gives 200 and 0.25 gives 50.
                    double min = (heightOption.value > 1 ? 1 : heightOption.value);
                    result.height = min * innerRectangle.height;
                }
                else if (heightOption.type == ValueOptionType.Pixel && heightOption.value > 0)
                {
                    // A pixel value cannot exceed the rectangle: 300 against a height of 200 gives
                    // 200.
                    result.height = Math.min(innerRectangle.height, heightOption.value);
                }
            }

            IValueOption widthOption = minSizeOption.width;
            if (widthOption != null)
            {
                if (widthOption.type == ValueOptionType.Percentage && widthOption.value > 0)
                {
                    double min2 = (widthOption.value > 1 ? 1 : widthOption.value);
                    result.width = min2 * innerRectangle.width;
                }
                else if (widthOption.type == ValueOptionType.Pixel && widthOption.value > 0)
                {
                    result.width = Math.min(innerRectangle.width, widthOption.value);
                }
            }

            return result;
        }
    }
}
