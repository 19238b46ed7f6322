    /*
     * Groups legend items into rows and keeps the summed height, the largest row width and the
     * position of that widest row up to date. push updates these totals one row at a time, and
     * onRowChange recomputes them from scratch. enlarge repeatedly moves items out of the widest
     * row into later rows through the recursive _adjustLegendItemLayoutRect. It keeps cloned
     * snapshots made by copy so it can return to an earlier arrangement. New rows are created with
     * this instance as their owner.
     */
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    namespace GrapeCity.DataVisualization.Chart
    {
        public class LegendItemLayoutRows
        {
            public LegendItemLayoutRows(bool symbolContained, Position titlePosition)
            {
                this.symbolContained = symbolContained;
                this.titlePosition = titlePosition;
                this.list = new List<LegendItemLayoutRow>();
            }

            public bool symbolContained { get; private set; }

            public Position titlePosition { get; private set; }

            public List<LegendItemLayoutRow> list { get; set; }
            public double width { get; set; }
            public double height { get; set; }
            /// <summary>
            /// Position in list of the widest row. It stays null until some row is wider than zero,
            /// and enlarge does nothing while it is null.
            /// </summary>
            public double? index { get; set; }

            /// <summary>
            /// Height grows by each row's height. Width and index change only when the new row is
            /// strictly wider, so among rows of equal width the first one keeps the index.
            /// </summary>
            public void push(LegendItemLayoutRow row)
            {
                this.height += row._height();
                if (row.width > this.width)
                {
                    this.width = row.width;
                    this.index = this.list.Count;
                }
                this.list.push(row);
            }

            /// <summary>
            /// Recomputes the totals from every row. For example, rows of width 40, 60 and 60 give
            /// width 60 and index 1. With an empty list, height and width become zero and index
            /// keeps its previous value.
            /// </summary>
            public void onRowChange()
            {
                this.height = 0;
                this.width = 0;
                for (var i = 0; i < this.list.Count; i++)
                {
                    var row = this.list[i];
                    if (row.width > this.width)
                    {
                        this.width = row.width;
                        this.index = i;
                    }

                    if (i == 0)
                    {
                        this.height += row._height();
                    }
                    else
                    {
                        this.height += row._height();
                    }
                }
            }

            /// <summary>
            /// Clones each row with _clone, so a snapshot holds row objects separate from those in
            /// group.
            /// </summary>
            public List<LegendItemLayoutRow> copy(List<LegendItemLayoutRow> group)
            {
                var list = new List<LegendItemLayoutRow>();
                foreach (var item in group)
                {
                    list.push(item._clone() as LegendItemLayoutRow);
                }
                return list;
            }

            /// <summary>
            /// Narrows the layout by shifting items out of the widest row. group refers to the same
            /// list as this.list, so rows added during adjustment are seen by the loop. The
            /// snapshot in copy is retaken whenever the recorded width has dropped since the
            /// previous pass.
            /// </summary>
            public void enlarge()
            {
                if (this.index == null)
                {
                    return;
                }
                var group = this.list;
                var len = this.list.Count;
                var width = this.width;
                var copy = this.copy(group);
                var init = false;
                while (true)
                {
                    if (this.width < width)
                    {
                        copy = this.copy(group);
                    }
                    for (var i = 0; i < group.Count; i++)
                    {
                        // A widest row holding a single item cannot be split further, so the last
                        // snapshot becomes the list and the method returns.
                        if (group[i].items.Count == 1 && group[i].width == this.width)
                        {
                            this.list = copy;
                            return;
                        }
                    }
                    width = this.width;
                    this._adjustLegendItemLayoutRect((int)this.index, this.width);
                    // Once the row count has passed the original count while the width shrank
                    // (init), the loop ends as soon as more than one row beyond the original count
                    // exists. It then falls back to the snapshot and recomputes the totals.
                    if (init && this.list.Count > len + 1)
                    {
                        break;
                    }
                    if (!init)
                    {
                        if (this.list.Count > len)
                        {
                            if (this.width < width)
                            {
                                init = true;
                            }
                        }
                    }
                }
                this.list = copy;
                this.onRowChange();
            }

            /// <summary>
            /// Pops an item from the row at index and inserts it into the next row, creating that
            /// row if it is missing. The recursive call first lets the next row shed its own items
            /// when it is at least as wide as width, so overflow cascades down the rows. A row
            /// narrower than width is left untouched.
            /// </summary>
            private void _adjustLegendItemLayoutRect(int index, double width)
            {
                var items = this.list;
                var row = items.get(index);
                if (row.width < width)
                {
                    return;
                }
                if (items.Count == index + 1)
                {
                    items.push(new LegendItemLayoutRow(this));
                }
                else if (items.get(index + 1) == null)
                {
                    items.set(index + 1, new LegendItemLayoutRow(this));
                }
                var item = items.get(index);
                this._adjustLegendItemLayoutRect(index + 1, width);
                var another = items.get(index + 1);
                var rect = item.pop();
                another.insert(rect);
            }
        }
    }
