/*
 * Keeps an ordered list of legend layout columns with a running total width, the greatest column
 * height and the position of the first column at that height. push updates these totals step by
 * step, and onColumChange rebuilds them from the list. enlarge moves items out of the tallest
 * column into the columns after it through enlargeElement, saves snapshots with copy, and ends by
 * putting a snapshot back and calling onColumChange.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutColumns {
    /// <summary>
    /// Width and height start at zero, and index stays null until a column taller than zero is
    /// pushed.
    /// </summary>
    public _LegendItemLayoutColumns(bool symbolContained, GrapeCity.DataVisualization.Options.Position titlePosition) {
      list = new List<_LegendItemLayoutColumn>();
      this.titlePosition = titlePosition;
      this.width = 0.0;
      this.height = 0.0;
      this.symbolContained = symbolContained;
    }

    public GrapeCity.DataVisualization.Options.Position titlePosition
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
    
    public bool symbolContained {
      get
            {
                return _symbolContained;
            } 
      private set
            {
                _symbolContained = value;
            }
    }
    public List<_LegendItemLayoutColumn> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
    public double width {
      get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
    }
    public double height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
    /// <summary>
    /// Position in list of the first column whose height equals height. It is double? so that
    /// enlargeElement can take it directly.
    /// </summary>
    public double? index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
    /// <summary>
    /// For example, pushing columns with _width() 40 and 60 and heights 30 and 50 gives width 100,
    /// height 50 and index 1. On equal heights the earlier index is kept.
    /// </summary>
    public void push(_LegendItemLayoutColumn column) {
      if (list.Count == 0) {
        width = column._width();
      } else {
        width += column._width();
      }
      if (column.height > height) {
        height = column.height;
        index = list.Count;
      }
      list.push(column);
    }

        private GrapeCity.DataVisualization.Options.Position _titlePosition;
        private bool _symbolContained;
        private List<_LegendItemLayoutColumn> _list;
        private double _width;
        private double _height;
        private double? _index;

        /// <summary>
        /// Rebuilds width and height over the current list after columns are added, removed or
        /// changed. When no column is taller than zero, index keeps its old value.
        /// </summary>
        public void onColumChange() {
      height = 0.0;
      width = 0.0;
      int i = default(int);
      for (; i < list.Count;i++) {
        var item = list.get(i);
        if (item.height > height) {
          height = item.height;
          index = i;
        }
        if (i == 0) {
          width += item._width();
        } else {
          width += item._width();
        }
      }
    }


    /// <summary>
    /// Returns a new list holding the _clone() of each column, so a snapshot does not follow later
    /// moves between the live columns.
    /// </summary>
    public List<_LegendItemLayoutColumn> copy(List<_LegendItemLayoutColumn> group) {
      var list = new List<_LegendItemLayoutColumn>();
      using (var i = group.GetEnumerator()) {
        while (i.MoveNext()) {
          var item = i.Current;
                    var data = item._clone() as _LegendItemLayoutColumn;
                    list.push(data);
                }
      }
      return list;
    }


    /// <summary>
    /// The loop takes a fresh snapshot each time the tallest height has dropped. It stops early
    /// when a tallest column holds one item. Otherwise it breaks after the column count has gone
    /// more than one past the starting count (held in the local width) once a height drop has been
    /// seen. In both cases list is set back to the last snapshot.
    /// </summary>
    public void enlarge() {
      var column = index;
      if (column == null)
        return;
      var limit = height;
      var data = list;
      var ___result = copy(data);
      var width = list.Count;
      var shrunk = false;
      for (; ; ) {
        if (height < limit) {
           ___result = copy(data);
        }
        int i_1 = 0;
        for (; i_1 < data.Count; i_1 += 1) {
          // A tallest column with a single item cannot be split further, so the snapshot is
          // restored and its totals recomputed.
          if (data.get(i_1).items.Count == 1 && data.get(i_1).height == this.height) {
            list = ___result;
            this.onColumChange();
            return;
          }
        }
        limit = height;
        column = index;
        // Moves items out of the tallest column, and out of any later column that is at least that
        // tall, to the front of the next column.
        enlargeElement(column.Value, height);
        if (shrunk && list.Count > width + 1 )
          break;
        if (!shrunk && list.Count > width && height < limit)
          shrunk = true;
      }
      list = ___result;
      this.onColumChange();
    }

    /// <summary>
    /// Takes a column position a and a height limit b. Columns shorter than b are left alone, which
    /// ends the recursion.
    /// </summary>
    private void enlargeElement(double a, double b)
        {
            var d = list;
            if (d.get(a).height < b)
                return;
            // A new empty column is appended when a is the last position, so there is always a
            // column a + 1 to receive the item.
            if (d.Count == a + 1)
            {
                d.push(new _LegendItemLayoutColumn(this));
            }
            else if (d.get(a + 1) == null)
            {
                d.set(a+1, new _LegendItemLayoutColumn(this));
            }
            var c = d.get(a);
            // The next column is cleared first and then gets the last item of this column at its
            // front, so items keep their order across columns.
            enlargeElement(a + 1, b);
            d.get(a + 1).insert(c.pop());
        }

    
  }


}
