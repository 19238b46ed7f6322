using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutRows
    {
        bool _symbolContained;

        Position _titlePosition;

        List<_LegendItemLayoutRow> _list;

        double _width;

        double _height;

        double? _index;

        public _LegendItemLayoutRows(bool symbolContained, Position titlePosition)
        {
            list = new List<_LegendItemLayoutRow>();
            this.symbolContained = symbolContained;
            this.width = dp.d(0);
            this.symbolContained = dp.a(0) != 0;
            this.height = dp.d(0);
            this.titlePosition = titlePosition;
        }

        public bool symbolContained
        {
            get { return _symbolContained; }
            private set { _symbolContained = value; }
        }

        public Position titlePosition
        {
            get { return _titlePosition; }
            private set { _titlePosition = value; }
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

        public void push(_LegendItemLayoutRow row)
        {
            this.height += row._height();
            if (row.width > this.width)
            {
                this.width = row.width;
                index = this.list.Count;
            }
            this.list.push(row);
        }

        public void onRowChange()
        {
            double rowIndex = default(double);
            height = dp.d(0);
            width = dp.d(0);
            while (rowIndex < list.Count)
            {
                var layoutRow = list.get(rowIndex);
                height += layoutRow._height();
                if (layoutRow.width > width)
                {
                    width = layoutRow.width;
                    index = rowIndex;
                }
                rowIndex += dp.d(1);
            }
        }

        public List<_LegendItemLayoutRow> copy(List<_LegendItemLayoutRow> group)
        {
            var new_group = new List<_LegendItemLayoutRow>();
            foreach (var row in group)
            {
                new_group.push(row._clone() as _LegendItemLayoutRow);
            }
            return new_group;
        }

        public void enlarge()
        {
            var rowIndex = dp.d(0);
            List<_LegendItemLayoutRow> group;
            List<_LegendItemLayoutRow> new_group;
            var max_width = width;
            if (index == null)
            {
                return;
            }
            group = list;
            rowIndex = list.Count;
            new_group = copy(group);
            var is_full = dp.a(0) != 0;
            while (true)
            {
                if (width < max_width)
                {
                    new_group = copy(group);
                }
                for (var i = dp.a(0); i < group.Count; i += dp.a(1))
                {
                    if (group.get(i).items.Count == dp.a(1) && group.get(i).width == width)
                    {
                        this.list = new_group;
                        onRowChange();
                        return;
                    }
                }
                max_width = width;
                this._split(index.Value, width);
                if (is_full && list.Count > rowIndex + dp.d(1))
                {
                    break;
                }
                if (!is_full)
                {
                    if (list.Count > rowIndex)
                    {
                        if (width < max_width)
                        {
                            is_full = dp.a(1) != 0;
                        }
                    }
                }
            }
            this.list = new_group;
            onRowChange();
        }

        private void _split(double rowIndex, double maxWidth)
        {
            var group = list;
            if (group.get(rowIndex).width < maxWidth)
            {
                return;
            }
            if (group.Count == rowIndex + dp.d(1))
            {
                group.push(new _LegendItemLayoutRow(this));
            }
            else if (group.get(rowIndex + dp.d(1)) == null)
            {
                group.set(rowIndex + dp.d(1), new _LegendItemLayoutRow(this));
            }
            var rows = group.get(rowIndex);
            var rect = rows.pop();
            group.get(rowIndex + dp.d(1)).insert(rect);
            _split(rowIndex + dp.d(1), maxWidth);
        }
    }
}
