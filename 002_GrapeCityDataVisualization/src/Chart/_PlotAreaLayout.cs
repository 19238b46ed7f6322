/*
 * Places plot area views in a grid inside a rectangle. _analyse scans every view's row and column
 * to find the grid size, then has _size split the width into column widths and the height into row
 * heights, using the layout's Pixel and Star entries. Each view then gets a rectangle offset by
 * the sizes of the columns and rows before its cell, sized to that cell.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotAreaLayout
    {
        readonly IPlotAreaLayoutOption _layoutOption;

        public _PlotAreaLayout(IPlotAreaLayoutOption option)
        {
            this._layoutOption = option;
        }

        protected IPlotAreaLayoutOption _option()
        {
            return this._layoutOption;
        }

        public void _analyse(List<IPlotAreaView> plotAreaViews, IRectangle rectangle)
        {
            // NaN means no view has been seen yet; with an empty list both stay NaN and the method
            // returns below, leaving every view untouched.
            var maxColumnCount = double.NaN;
            var maxRowCount = double.NaN;

            foreach (var plotAreaView in plotAreaViews)
            {
                var plotAreaOption = plotAreaView._getDefinition()._plotAreaOption;
                // A view with no explicit row or column sits in cell 0.
                var column = plotAreaOption.column ?? 0;
                var row = plotAreaOption.row ?? 0;

                maxColumnCount = Functions.isNaN(maxColumnCount) ? column : Math.max(maxColumnCount, column);
                maxRowCount = Functions.isNaN(maxRowCount) ? row : Math.max(maxRowCount, row);
            }

            if (Functions.isNaN(maxColumnCount) || Functions.isNaN(maxRowCount))
                return;

            // Turns the largest zero-based index into a count, so a maximum column of 2 gives 3
            // columns.
            maxRowCount += 1;
            maxColumnCount += 1;

            // With no layout option or no size lists, every track counts as one star, so the space
            // is shared equally.
            var columnWidths = _size(rectangle.width, maxColumnCount, _layoutOption?.columnWidths ?? new List<IValueOption>());
            var rowHeights = _size(rectangle.height, maxRowCount, _layoutOption?.rowHeights ?? new List<IValueOption>());

            foreach (var plotAreaView in plotAreaViews)
            {
                var plotAreaOption = plotAreaView._getDefinition()._plotAreaOption;
                var row = plotAreaOption.row ?? 0;
                var column = plotAreaOption.column ?? 0;

                var columnOffset = 0.0;

                // The x offset is the sum of the widths of all columns before this one, so column
                // 2 starts at widths[0] + widths[1] from the left edge.
                for (int i = 0; i < columnWidths.Count; i++)
                {
                    var width = columnWidths[i];
                    columnOffset += i < column ? width : 0;
                }

                var rowOffset = 0.0;

                for (int i = 0; i < rowHeights.Count; i++)
                {
                    var height = rowHeights[i];
                    rowOffset += i < row ? height : 0;
                }

                plotAreaView._setRectangle(DrawingFactory.buildRectangle(rectangle.left + columnOffset, rectangle.top + rowOffset, ArrayExtension.get(columnWidths, column), ArrayExtension.get(rowHeights, row)));
            }
        }

        /// <summary>
        /// Splits size into count tracks: Pixel entries keep their value, Star entries get a share
        /// in proportion to their value, and positions with no entry count as one star. NaN holds
        /// the place of weighted tracks until the unit is known in the second pass. For example,
        /// size 300, count 3 and options [Pixel 50, Star 2] give fixed 50, weight 3 and unit 250/3,
        /// so the sizes are [50, 166.7, 83.3].
        /// </summary>
        private List<double> _size(double size, double count, List<IValueOption> options)
        {
            List<double> sizes = new List<double>();

            double fixedTotal = 0;
            double weightTotal = 0;

            var hasValueOnly = this._hasValueOnly(options);

            // A single track takes the whole size, whatever the options say.
            if (count == 1)
            {
                sizes.Add(size);
                return sizes;
            }

            for (var i = 0; i < count; i++)
            {
                var valueOption = null as IValueOption;

                if (i >= 0 && i < options.Count)
                {
                    valueOption = options[i];
                }

                // When every option is Pixel, the first track becomes a one-star track so that
                // leftover space still has a place to go, and its own Pixel value is ignored. For
                // example, size 300 with [Pixel 100, Pixel 50] gives [250, 50].
                if (hasValueOnly && i == 0)
                {
                    sizes.Add(double.NaN);
                    weightTotal += 1;
                    continue;
                }

                if (valueOption == null)
                {
                    sizes.Add(double.NaN);
                    weightTotal += 1;
                }
                else if (valueOption.type == ValueOptionType.Pixel)
                {
                    sizes.Add((double)valueOption.value);
                    fixedTotal += (double)valueOption.value;
                }
                else if (valueOption.type == ValueOptionType.Star)
                {
                    sizes.Add(double.NaN);
                    weightTotal += (double)valueOption.value;
                }
            }

            // Size of one star weight, taken from the space left after the fixed tracks; it goes
            // negative if those tracks exceed size.
            var unit = (size - fixedTotal) / weightTotal;

            for (var i = 0; i < count; i++)
            {
                var valueOption = null as IValueOption;

                if (i >= 0 && i < options.Count)
                {
                    valueOption = options[i];
                }

                if (hasValueOnly && i == 0)
                {
                    ArrayExtension.set(sizes, i, unit);
                    continue;
                }

                if (valueOption == null)
                {
                    ArrayExtension.set(sizes, i, unit);
                }
                else if (valueOption.type == ValueOptionType.Pixel)
                {
                    ArrayExtension.set(sizes, i, (double)valueOption.value);
                }
                else
                {
                    ArrayExtension.set(sizes, i, unit * (double)valueOption.value);
                }
            }

            return sizes;
        }

        /// <summary>
        /// True only when the list is non-empty and every entry is a non-null Pixel option.
        /// </summary>
        private bool _hasValueOnly(List<IValueOption> options)
        {
            var valueCount = 0;

            foreach (var option in options)
            {
                if (option != null && option.type == ValueOptionType.Pixel)
                {
                    valueCount += 1;
                }
            }

            if (valueCount == options.Count && options.Count >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
