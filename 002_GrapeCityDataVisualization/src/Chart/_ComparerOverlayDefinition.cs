/*
 * Orders chart views for overlay. A negative result puts a before b. Cartesian series views sort
 * before cartesian point views. Within each kind, unselected views sort before selected ones.
 * After selection, series compare by data-model index, and points compare by their series view's
 * index and then by their own index.
 */
namespace GrapeCity.DataVisualization.Chart {
  /// <summary>
  /// 对数据可视化模型对象进行比较。
  /// 确保SeriesView在PointView的前面。
  /// 如果都是SeriesView确保selected的在前面。
  /// 如果都是SeriesView并且selected状态相同则看它的DataModel的index决定大小。
  /// 如果都是PointView其中一个selected则这个selected的在前面。
  /// 如果都是PointView并且selected状态相同则看它的SeriesView的index决定大小。
  /// 如果SeriesView的index也相同则它自己的index决定大小。
  /// </summary>
  internal class _ComparerOverlayDefinition : IComparer<IView> {
    public static readonly _ComparerOverlayDefinition _instance = new _ComparerOverlayDefinition();

    /// <summary>
    /// 如果小于返回负数，如果大于返回正数，如果等于返回0。
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    public double _compare(IView a, IView b) {
      // The same instance compares equal before any type checks.
      if (a == b) {
        return 0;
      }
      // These two checks handle mixed pairs, so the series view always comes first.
      if (a is ISeriesView && a is ICartesianSeriesView && b is IPointView && b is ICartesianPointView) {
        return -1;
      }
      if (a is IPointView && a is ICartesianPointView && b is ISeriesView && b is ICartesianSeriesView) {
        return 1;
      }
      if (a is ICartesianSeriesView && b is ICartesianSeriesView) {
        var aSeriesView = a as ICartesianSeriesView;
        var bSeriesView = b as ICartesianSeriesView;
        // A selected series sorts after an unselected one.
        if (!aSeriesView._isSelected() && bSeriesView._isSelected()) {
          return -1;
        }
        if (aSeriesView._isSelected() && !bSeriesView._isSelected()) {
          return 1;
        }
        // For example, data-model indices 3 and 1 give 2, so a sorts after b.
        return aSeriesView._getCartesianSeriesDataModel()._index() - bSeriesView._getCartesianSeriesDataModel()._index();
      }
      if (a is IPointView && a is ICartesianPointView && b is IPointView && b is ICartesianPointView) {
        var aPointView = a as ICartesianPointView;
        var bPointView = b as ICartesianPointView;
        if (!aPointView._isSelected() && bPointView._isSelected()) {
          return -1;
        }
        if (aPointView._isSelected() && !bPointView._isSelected()) {
          return 1;
        }
        // For example, series indices 2 and 1 return 1. Own indices are compared only when the
        // series indices are equal.
        if (aPointView._getCartesianSeriesView()._index() != bPointView._getCartesianSeriesView()._index()) {
          return aPointView._getCartesianSeriesView()._index() - bPointView._getCartesianSeriesView()._index();
        }
        return aPointView._index() - bPointView._index();
      }
      // Any other pair of view types compares equal.
      return 0;
    }
  }
}
