/*
 * Fits several legends into one available size along a stacking axis, summing heights when
 * vertical and widths otherwise. Each legend is measured against the whole available size, and the
 * extra size is added to the sum. If the total overflows, every content view is asked to enlarge
 * in rounds. In each round the view reporting the smallest cross-axis extent keeps its growth, and
 * all others are restored. Its along-axis extent is added to a running gain until that gain covers
 * the excess or no view can grow.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
  class _LegendSpaceAllocator {
    public _LegendSpaceAllocator(ISize availableSize, bool isVertical, double extraSize) {
      this._availableSize = availableSize.clone();
      this._isVertical = isVertical;
      this._extraSize = extraSize;
    }

    private readonly ISize _availableSize;
    private readonly bool _isVertical;
    private readonly double _extraSize;

    /// <summary>
    /// Measurement results are only summed here; the lasting effect is the enlarge/restore state
    /// left on each content view.
    /// </summary>
    public void _allocate(IRender render, List<ILegendView> legendViews) {
      var availableSize = this._availableSize;

      if (this._isVertical) {
        double h = availableSize.height, acc = 0;
        foreach (var legendView in legendViews) {
          // Itemized legends set up their default content against the available size before being
          // measured.
          if (legendView is _ItemizedLegendView) {
            (legendView as _ItemizedLegendView)._defaultItemizedLegendContentView()._init(availableSize);
          }

          var measureResult = legendView._measure(render, DrawingFactory.buildSize(availableSize.width, availableSize.height));
          var size = measureResult._size;
          acc += size.height;
        }

        var count = legendViews.Count;

        // Example: available height 300, measured heights 120 and 150, extra 50 give acc 320 and
        // excess 20.
        acc += this._extraSize;

        if (acc > h) {
          var excess = acc - h;
          double accHeight = 0;
          double minWidth;
          double maxItemHeight = 0;
          double index = 0;
          while (true) {
            minWidth = double.MaxValue;
            index = 0; maxItemHeight = 0;
            for (int i = 0; i < count; i++) {
              var size = legendViews[i]._contentView()._enlarge();
              if (size != null) {
                if (size.width < minWidth) {
                  minWidth = size.width;
                  index = i;
                  maxItemHeight = size.height;
                }
              }
            }

            // This stays zero when every view returned null from _enlarge, or when the chosen
            // view's height is zero, and that ends the rounds.
            if (maxItemHeight == 0) break;

            for (int i = 0; i < count; i++) {
              // Restoring the others leaves only the chosen view's enlargement in place for this
              // round.
              if (i != index) legendViews[i]._contentView()._restore();
            }
            accHeight += maxItemHeight;
            // Example: excess 20 with chosen heights 12 and then 10 reaches 22 after two rounds
            // and stops.
            if (accHeight >= excess) {
              break;
            }
          }
        }
      }
      else {
        // Mirrors the vertical branch with the roles swapped: widths are summed and the smallest
        // enlarged height is chosen.
        double w = availableSize.width, aca = 0;
        foreach (var legendView in legendViews) {
          if (legendView is _ItemizedLegendView) {
            (legendView as _ItemizedLegendView)._defaultItemizedLegendContentView()._init(availableSize);
          }

          var measureResult = legendView._measure(render, DrawingFactory.buildSize(availableSize.width, availableSize.height));
          var size = measureResult._size;
          aca += size.width;
        }

        var count = legendViews.Count;

        aca += this._extraSize;

        if (aca > w) {
          var excess = aca - w;
          double accWidth = 0;
          double minHeight;
          double maxItemWidth = 0;
          double index = 0;
          while (true) {
            minHeight = double.MaxValue;
            index = 0; maxItemWidth = 0;
            for (int i = 0; i < count; i++) {
              var size = legendViews[i]._contentView()._enlarge();
              if (size != null) {
                if (size.height < minHeight) {
                  minHeight = size.height;
                  index = i;
                  maxItemWidth = size.width;
                }
              }
            }

            // A zero width means no view could grow, so the loop ends.
            if (maxItemWidth == 0) break;

            for (int i = 0; i < count; i++) {
              if (i != index) legendViews[i]._contentView()._restore();
            }
            accWidth += maxItemWidth;
            // Stops once the widths gained cover the horizontal excess.
            if (accWidth >= excess) {
              break;
            }
          }
        }
      }
    }
  }
}
