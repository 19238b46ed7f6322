/*
 * Works out a minimum size from a size option, measured against an inner rectangle. A null option
 * gives null; otherwise each dimension starts at zero and is filled in only when its entry is
 * present and positive. A percentage entry is capped at 1 and then scaled by the matching inner
 * dimension. A pixel entry is capped at the inner dimension.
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
                return null;
            // Both dimensions start at zero, so an absent, zero or negative entry leaves that
            // dimension at 0 rather than unset.
            ISize size = DrawingFactory.buildSize(0, 0);

            if (minSizeOption.height!=null)
            {
				IValueOption heightValueOption = minSizeOption.height;
                if (heightValueOption.value > 0)
                {
                    if (heightValueOption.type == ValueOptionType.Percentage)
					{
						// A fraction above 1 is clamped, so 1.5 of a 400 high rectangle gives 400,
						// while 0.25 gives 100.
						double height = heightValueOption.value > 1 ? 1 : heightValueOption.value;
                        size.height = height * innerRectangle.height;
                    }
					else if (heightValueOption.type == ValueOptionType.Pixel)
					{
						// Pixel values take the smaller of value and inner size: 150 against 200
						// gives 150.
						size.height = TypeScript.Math.min(innerRectangle.height, heightValueOption.value);
					}
                }
			}
            
            if (minSizeOption.width!=null)
            {
				IValueOption widthValueOption = minSizeOption.width;
                // Width follows the same rules as height: a value of 0.5 against a width of 600
                // gives 300, and a pixel value of 800 against 600 gives 600.
                if (widthValueOption.type == ValueOptionType.Percentage&& widthValueOption.value > 0)
                {
					double width = widthValueOption.value > 1 ? 1 : widthValueOption.value;
                    size.width = width * innerRectangle.width;
				}
                else if (widthValueOption.type == ValueOptionType.Pixel && widthValueOption.value > 0)
				{
					size.width = TypeScript.Math.min(innerRectangle.width, widthValueOption.value);
				}
		    }
		    return size;
        }
    }
}
