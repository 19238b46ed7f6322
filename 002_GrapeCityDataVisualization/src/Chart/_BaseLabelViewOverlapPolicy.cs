/*
 * Base class for policies that decide whether a label collides with other chart elements.
 * Subclasses implement _applyOverlap; the helpers here test one label's rotated rectangle against
 * flagged data labels, legend titles and items, the header and the footer. Each helper returns
 * false when the checked label has no rectangle. The traversing helpers record a hit in a shared
 * _TraverseContext's _cancel field and return that field afterwards.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
  public abstract class _BaseLabelViewOverlapPolicy : ILabelViewOverlapPolicy {

    public abstract void _applyOverlap(IWithLabelViewTraversal traversal);

    /// <summary>
    /// Walks every plot view of every layout view in the list and compares the label against their
    /// labels. The result is true if any comparison set _cancel.
    /// </summary>
    protected Boolean _isOverlapWithDataLabelViews(ILayoutListView layoutList, IOverlapLabelView checkingLabelView) {
      var rotatedRectangle = checkingLabelView._getRotatedRectangle();
      if (rotatedRectangle == null) {
        return false;
      }

      var context = new _TraverseContext();
      foreach (var layoutView in layoutList._getLayoutViews()) {
        layoutView._traversePlotView(
            (plotView, _) => {
              // Plot views whose own layout view differs from the one being walked are skipped
              // when that layout view's owner is an IPointLayoutListView.
              if ((plotView._getLayoutView() != layoutView) && (plotView._getLayoutView()._getOwnerView() is IPointLayoutListView)) {
                return;
              }
              ((IWithLabelViewTraversal)plotView)._traverseLabelView(
                  (labelView, _1) => {
                    if (!labelView._isVisible() || (Object)labelView == (Object)checkingLabelView) {
                      return;
                    }

                    if (!(labelView is IOverlapLabelView)) {
                      return;
                    }

                    var overlappedLabelView = (IOverlapLabelView)labelView;
                    var hadFlagOfOverlap = overlappedLabelView._getOverlap();
                    // Only labels whose overlap flag is explicitly true are compared. A null flag,
                    // which _resetOverlap sets, or a false flag is ignored.
                    if ((hadFlagOfOverlap == null) || !hadFlagOfOverlap.Value) {
                      return;
                    }

                    var overlappedRotatedRectangle = overlappedLabelView._getRotatedRectangle();
                    if (_ShapeUtil._whetherIntersect(rotatedRectangle, overlappedRotatedRectangle)) {
                      context._cancel = true;
                    }
                  },
                  context);
            },
            context);
      }

      return context._cancel;
    }

    /// <summary>
    /// Legend titles and item labels are compared as unrotated rectangles centred on their edges.
    /// For example, left 10, right 50, top 0 and bottom 20 give a centre of (30, 10), a width of 40
    /// and a height of 20 at angle 0.
    /// </summary>
    protected Boolean _isOverlapWithLegendLabelViews(List<ILegendView> legendViews, IOverlapLabelView checkingLabelView) {
      var rotatedRec = checkingLabelView._getRotatedRectangle();
      if (rotatedRec == null) {
        return false;
      }

      var context = new _TraverseContext();
      foreach (var legend in legendViews) {
        ((IWithLabelViewTraversal)legend)._traverseLabelView(
            (labelView, _) => {
              if ((Object)labelView == (Object)checkingLabelView) {
                return;
              }
              if (!labelView._isVisible()) {
                return;
              }

              // A title with no rectangle yet is not compared.
              if ((labelView is ILegendTitleView)) {
                var legendTitleView = (ILegendTitleView)labelView;
                if (legendTitleView._getRectangle() != null) {
                  var rect = legendTitleView._getRectangle();
                  if (_ShapeUtil._whetherIntersect(rotatedRec, new _RectangleShape(((rect.left + rect.right) / 2), (rect.top + rect.bottom) / 2, rect.width, rect.height, 0))) {
                    context._cancel = true;
                    return;
                  }
                }
              }

              if (!labelView._isVisible()) {
                return;
              }

              if (labelView is ILegendItemLabelView) {
                var legendItemLabelView = (ILegendItemLabelView)labelView;
                if (legendItemLabelView._getRectangle() != null) {
                  var rect = legendItemLabelView._getRectangle();
                  if (_ShapeUtil._whetherIntersect(rotatedRec, new _RectangleShape(((rect.left + rect.right) / 2), (rect.top + rect.bottom) / 2, rect.width, rect.height, 0))) {
                    context._cancel = true;
                    return;
                  }
                }
              }
            }, context);
      }

      return context._cancel;
    }

    /// <summary>
    /// Returns false for a missing or hidden header, or one with no rectangle. Otherwise the header
    /// is tested as an unrotated rectangle built from its edges.
    /// </summary>
    protected Boolean _isOverlapWithHeaderView(IHeaderView headerView, IOverlapLabelView checkingLabelView) {
      if (headerView == null) {
        return false;
      }

      var rotatedRec = checkingLabelView._getRotatedRectangle();
      if (rotatedRec == null) {
        return false;
      }

      if ((!headerView._isVisible()) || (headerView._getRectangle() == null)) {
        return false;
      }

      var rect = headerView._getRectangle();

      if (_ShapeUtil._whetherIntersect(rotatedRec, new _RectangleShape((rect.left + rect.right) / 2, (rect.top + rect.bottom) / 2, rect.width, rect.height, 0))) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Follows the same rules as the header check, applied to the footer.
    /// </summary>
    protected Boolean _isOverlapWithFooterView(IFooterView footerView, IOverlapLabelView checkingLabelView) {
      if (footerView == null) {
        return false;
      }

      var rotatedRec = checkingLabelView._getRotatedRectangle();
      if (rotatedRec == null) {
        return false;
      }

      if ((!footerView._isVisible()) || (footerView._getRectangle() == null)) {
        return false;
      }

      var rect = footerView._getRectangle();

      if (_ShapeUtil._whetherIntersect(rotatedRec, new _RectangleShape((rect.left + rect.right) / 2, (rect.top + rect.bottom) / 2, rect.width, rect.height, 0))) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sets the overlap flag of every overlap-capable label in the traversal to null. No traversal
    /// context is passed.
    /// </summary>
    public virtual void _resetOverlap(IWithLabelViewTraversal traversal) {
      traversal._traverseLabelView<ITraverseContext>(
          (labelView, _) => {
            if (labelView is IOverlapLabelView) {
              (labelView as IOverlapLabelView)._setOverlap(null);
            }
          }, null);

    }
  }
}
