/*
 * Walks the gaps between a row or column of margins. Gap 0 is the first item's leading margin and
 * gap Count is the last item's trailing margin. Each gap in between is the larger of the
 * neighbouring trailing and leading margins, so adjacent margins collapse into one. Vertical mode
 * uses top and bottom, otherwise left and right. A cursor moves through _next and _previous, and
 * _total saves and restores it so summing leaves the caller's position unchanged.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
  class _MarginGapIterator {
    public _MarginGapIterator(List<IMarginOption> margins, bool isVertical) {
      this._margins = margins;
      this._isVertical = isVertical;
    }

    private readonly bool _isVertical;
    private readonly List<IMarginOption> _margins;
    private double _position = 0;
    private double _savedPosition = 0;

    public void _save() {
      this._savedPosition = this._position;
    }

    public void _restore() {
      this._position = this._savedPosition;
    }

    public void _reset() {
      this._position = 0;
    }

    public double? _next() {
      double position = this._position;

      // Valid positions run from 0 to Count, so two margins yield three gaps.
      if (position > this._margins.Count) return null;
      this._position += 1;
      return this._gapAt(position);
    }

    public double? _previous() {
      double position = this._position;

      // Returns the gap just before the cursor; after two _next calls it yields gap 1 again.
      if (position == 0) return null;
      this._position -= 1;
      return this._gapAt(position - 1);
    }

    public double _total() {
      this._save();
      this._reset();
      double total = 0;
      while (true) {
        var gap = this._next();
        // A null from _next marks the end of the gaps and ends the sum.
        if (!(gap is double)) break;
        total += (double)gap;
      }
      this._restore();
      return total;
    }

    double _gapAt(double position) {
      if (position == 0) return this._leadingMargin(position);
      if (position == this._margins.Count) return this._trailingMargin(position - 1);
      // Example: item 0 has bottom 10 and item 1 has top 6, giving a gap of 10 rather than 16.
      return Math.max(this._trailingMargin(position - 1), this._leadingMargin(position));
    }

    double _leadingMargin(double position) {
      if (this._isVertical) return ArrayExtension.get(this._margins, position).top;
      return ArrayExtension.get(this._margins, position).left;
    }

    double _trailingMargin(double position) {
      if (this._isVertical) return ArrayExtension.get(this._margins, position).bottom;
      return ArrayExtension.get(this._margins, position).right;
    }
  }
}
