/*
 * Lays out legend items in rows and tracks the block's total height, its widest row width, and
 * that row's position. Rows are added with push, which updates the totals as it goes; onRowChange
 * rebuilds the totals from scratch after the rows have been edited. enlarge tries to narrow the
 * block by shifting trailing items from the widest row into the rows below it, using updateRows.
 * It keeps cloned snapshots of the rows so it can return to the last arrangement it accepted.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutRows
    {
        private bool _symbolContained;
        private Position _titlePosition;
        private List<_LegendItemLayoutRow> _list;
        private double _width;
        private double _height;
        /// <summary>
        /// Position of the widest row; stays null until a row wider than the current width is seen,
        /// and enlarge does nothing while it is null.
        /// </summary>
        private double? _index;
        public _LegendItemLayoutRows(bool symbolContained, Position titlePosition)
        {
            _list = new List<_LegendItemLayoutRow>();
            _symbolContained = symbolContained;
            _titlePosition = titlePosition;
        }
        public bool symbolContained
        {
            get
            {
                return _symbolContained;
            }
            private set
            {
                _symbolContained = value;
            }
        }
        public Position titlePosition
        {
            get
            {
                return _titlePosition;
            }
            private set
            {
                _titlePosition = value;
            }
        }
        public List<_LegendItemLayoutRow> list
        {
            get { return _list; }
            set { _list = value; }
        }
        public double width
        {
            get { return _width; }
            set { _width = value; }
        }
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }
        public double? index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Height adds up across rows, while width only rises when the new row is strictly wider,
        /// so on a tie the earliest widest row keeps the index.
        /// </summary>
        public void push(_LegendItemLayoutRow row)
        {
            height += row._height();
            if (row.width > width)
            {
                width = row.width;
                index = list.Count;
            }
            list.push(row);
        }
        /// <summary>
        /// Width restarts at 0, so a row must be strictly wider than every earlier row to take the
        /// index.
        /// </summary>
        public void onRowChange()
        {
            height = 0;
            width = 0;
            for (var i = 0; i < list.Count; i++)
            {
                var row = list.get(i);
                if (row.width > width)
                {
                    width = row.width;
                    index = i;
                }
                if (i == 0)
                    height += row._height();
                else
                    height += row._height();
            }
        }
        /// <summary>
        /// Rows are cloned one by one so that later item moves in the live rows leave the snapshot
        /// unchanged.
        /// </summary>
        public List<_LegendItemLayoutRow> copy(List<_LegendItemLayoutRow> group)
        {
            var temp = new List<_LegendItemLayoutRow>();
            foreach (var x in group)
            {
                temp.push(x._clone() as _LegendItemLayoutRow);
            }
            return temp;
        }
        /// <summary>
        /// lenght is the row count before any shifting, and it bounds how many new rows the search
        /// may add.
        /// </summary>
        public void enlarge()
        {
            if (index == null)
            {
                return;
            }
            var lenght = list.Count;
            var maxWidth = width;
            var group = list;
            var tempGroup = copy(group);
            var contained = false;
            while (true)
            {
                if (width < maxWidth)
                {
                    // A snapshot is taken only after a step has made the widest row narrower than
                    // the one before it.
                    tempGroup = copy(group);
                }
                for (var i = 0; i < group.Count; i++)
                {
                    // A widest row with a single item cannot shrink further, so the last kept copy
                    // is restored and its totals recomputed.
                    if (group.get(i).items.Count == 1 && group.get(i).width == width)
                    {
                        list = tempGroup;
                        onRowChange();
                        return;
                    }
                }
                // maxWidth is set before shifting, so width < maxWidth afterwards means that step
                // made the block narrower.
                maxWidth = width;
                this.updateRows(index.Value, width);
                // For example, with 2 starting rows, reaching 4 rows before any narrowing counts
                // as failure and the snapshot is restored. After one narrowing with 3 rows,
                // contained is set and the row count no longer stops the loop.
                if (!contained && list.Count > lenght + 1)
                {
                    break;
                }
                else if (!contained && list.Count > lenght)
                {
                    if (width < maxWidth)
                    {
                        contained = true;
                    }
                }
            }
            list = tempGroup;
            onRowChange();
        }
        /// <summary>
        /// Starting at row a, pops the row's last item into the next row, creating that row if
        /// needed. It repeats on each following row that is still at least as wide as b.
        /// </summary>
        private void updateRows(double a, double b)
        {
            var group = list;
            if (group.get(a).width < b)
            {
                return;
            }
            if (group.Count == (a + 1))
            {
                group.push(new _LegendItemLayoutRow(this));
            }
            else if ((group.get(a + 1)) == null)
            {
                group.set(a + 1, new _LegendItemLayoutRow(this));
            }
            var row = group.get(a);
            var otherRow = group.get(a + 1);
            var item = row.pop();
            otherRow.insert(item);
            this.updateRows(a + 1, b);
        }
    }
}
