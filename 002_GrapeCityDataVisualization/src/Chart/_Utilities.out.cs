// Copies kept out of the build, moved unchanged from _Utilities.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.CandleStick;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Walks from a view to its owning control and then to that control's render, returning null at
    /// the first missing link.
    /// </summary>
    public class _DvViewUtility
    {
        public static IControlAsOwnerModel _getControlAsOwnerModel(IDvView view)
        {
            // The as cast yields null when the queried object is not an IControlAsOwnerModel, so
            // callers treat a null result as having no owning control.
            return view.queryInterface("controlAsOwnerModel") as IControlAsOwnerModel;
        }

        public static IControl _control(IDvView view)
        {
            IControlAsOwnerModel controlAsOwnerModel = _getControlAsOwnerModel(view);
            if (controlAsOwnerModel != null)
            {
                return controlAsOwnerModel._getControl();
            }
            return null;
        }

        public static IRender _render(IDvView view)
        {
            IControl control = _control(view);
            if (control == null)
            {
                return null;
            }
            ISurfaceRender surfaceRender = control._getSurfaceRender();
            if (surfaceRender != null)
            {
                return surfaceRender._render();
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Places plot-area views on a grid. Each view's option gives a zero-based column and row, and
    /// the option's column widths and row heights divide the given rectangle among them.
    /// </summary>
    public class _PlotAreaLayout
    {
        private readonly IPlotAreaLayoutOption _option;

        public _PlotAreaLayout(IPlotAreaLayoutOption option)
        {
            this._option = option;
        }

        public void _analyse(List<IPlotAreaView> plotAreaViews, IRectangle rectangle)
        {
            if (plotAreaViews.Count < 0)
            {
                return;
            }
            // num tracks the largest row index seen and num2 the largest column index; a missing
            // row or column counts as 0.
            int num = 0;
            int num2 = 0;
            foreach (IPlotAreaView item in plotAreaViews)
            {
                IPlotAreaOption plotAreaOption = item._getDefinition()._plotAreaOption;
                int? column = plotAreaOption.column;
                int valueOrDefault = (column ?? 0);
                column = plotAreaOption.row;
                int num3 = (column ?? 0);
                num2 = ((num2 > valueOrDefault) ? num2 : valueOrDefault);
                num = ((num > num3) ? num : num3);
            }
            // Indexes are zero-based, so the largest index plus one gives the number of rows and
            // columns; with no views both counts stay 1.
            num++;
            num2++;
            IPlotAreaLayoutOption pAreaLayoutOption = _option;
            // Without a layout option, or with either list missing, every track is laid out as if
            // no size had been given for it.
            List<IValueOption> widthArr = ((pAreaLayoutOption != null && pAreaLayoutOption.columnWidths != null) ? pAreaLayoutOption.columnWidths : new List<IValueOption>());
            List<IValueOption> heightArr = ((pAreaLayoutOption != null && pAreaLayoutOption.rowHeights != null) ? pAreaLayoutOption.rowHeights : new List<IValueOption>());
            List<double> widthArr2 = this._layoutArray(rectangle.width, num2, widthArr);
            List<double> heightArr2 = this._layoutArray(rectangle.height, num, heightArr);
            foreach (IPlotAreaView item2 in plotAreaViews)
            {
                IPlotAreaOption plotAreaOption2 = item2._getDefinition()._plotAreaOption;
                int? column2 = plotAreaOption2.column;
                int num4 = (column2 ?? 0);
                column2 = plotAreaOption2.row;
                int num5 = (column2 ?? 0);
                double num6 = 0.0;
                // A view's left edge is the sum of the widths of all columns before its own, and
                // its top edge is the sum of the heights of all earlier rows.
                for (int i = 0; i < widthArr2.Count; i++)
                {
                    double num7 = ArrayExtension.@get<double>(widthArr2, i);
                    num6 += ((i < num4) ? num7 : 0.0);
                }
                double num8 = 0.0;
                for (int j = 0; j < heightArr2.Count; j++)
                {
                    double num9 = ArrayExtension.@get<double>(heightArr2, j);
                    num8 += ((j < num5) ? num9 : 0.0);
                }
                double left = rectangle.left + num6;
                double top = rectangle.top + num8;
                column2 = plotAreaOption2.column;
                // The view's own width and height are the entries at its column and row, with a
                // missing index again treated as 0.
                double? num10 = column2.HasValue ? (double?)column2.GetValueOrDefault() : 0;
                double width = ArrayExtension.@get<double>(widthArr2, num10);
                column2 = plotAreaOption2.row;
                double? num12 = column2.HasValue ? (double?)column2.GetValueOrDefault() : 0;
                item2._setRectangle(DrawingFactory.buildRectangle(left, top, width, ArrayExtension.@get<double>(heightArr2, num12)));
            }
        }

        /// <summary>
        /// Splits the length a into b tracks. A Number entry keeps its value. A missing entry takes
        /// one share of what remains, and an AutoRatio entry takes as many shares as its value.
        /// Example: a = 300, b = 3, entries [Number 100, AutoRatio 2]: shares = 2 + 1 = 3, one
        /// share = (300 - 100) / 3 ≈ 66.7, widths 100, 133.3, 66.7.
        /// </summary>
        private List<double> _layoutArray(double a, int b, List<IValueOption> c)
        {
            double num = 0.0;
            double num2 = 0.0;
            List<double> list = new List<double>();
            bool flag = this._hasAuto(c);
            // A single track takes the whole length, whatever the options say.
            if (b == 1)
            {
                list.Add(a);
                return list;
            }
            for (int i = 0; i < b; i++)
            {
                IValueOption valueOption = null;
                if (i >= 0 && i < c.Count)
                {
                    valueOption = ArrayExtension.@get<IValueOption>(c, i);
                }
                // When every given entry is a Number, the first track is turned into a one-share
                // track and takes the leftover space. Example: a = 300, entries [Number 100,
                // Number 50]: the 100 is ignored, one share = (300 - 50) / 1, widths 250 and 50.
                if (!flag && i == 0)
                {
                    list.Add(0.0);
                    num2 += 1.0;
                    continue;
                }
                if (valueOption == null)
                {
                    list.Add(0.0);
                    num2 += 1.0;
                }
                else if (valueOption.type == DataType.Number)
                {
                    list.Add((double)valueOption.value);
                    num += (double)valueOption.value;
                }
                else if (valueOption.type == DataType.AutoRatio)
                {
                    list.Add(0.0);
                    num2 += (double)valueOption.value;
                }
            }
            // One share is the space left after the fixed Number sizes, divided by the total share
            // count.
            double num3 = (a - num) / num2;
            for (int i = 0; i < b; i++)
            {
                IValueOption valueOption2 = null;
                if (i >= 0 && i < c.Count)
                {
                    valueOption2 = ArrayExtension.@get<IValueOption>(c, i);
                }
                if (!flag && i == 0)
                {
                    ArrayExtension.@set<double>(list, i, num3);
                    continue;
                }
                if (valueOption2 == null)
                {
                    ArrayExtension.@set<double>(list, i, num3);
                }
                else if (valueOption2.type == DataType.Number)
                {
                    ArrayExtension.@set<double>(list, i, (double)valueOption2.value);
                }
                else
                {
                    // An AutoRatio entry gets its value times one share.
                    ArrayExtension.@set<double>(list, i, num3 * (double)valueOption2.value);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns false only when the list is non-empty and every entry is a non-null Number; an
        /// empty list, or any null or non-Number entry, counts as auto.
        /// </summary>
        private bool _hasAuto(List<IValueOption> a)
        {
            int num = 0;
            foreach (IValueOption item in a)
            {
                if (item != null && item.type == DataType.Number)
                {
                    num += 1;
                }
            }
            if (num == a.Count && a.Count >= 1)
            {
                return false;
            }
            return true;
        }
    }
}
