/*
 * Orders cartesian series and point views by a fixed rule. Any series compared with any point
 * gives dp.d(25), and the reverse pair gives dp.d(1), with no check of which series the point
 * belongs to. Comparing a view with itself gives 0, as do pairs of unrecognised types.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _CartesianViewOrderComparer : IComparer<IView>
    {
        public double _compare(IView a, IView b)
        {
            if (a == b)
            {
                return 0;
            }
            if (a is ISeriesView && a is ICartesianSeriesView && b is IPointView && b is ICartesianPointView)
            {
                return dp.d(25);
            }
            if (a is IPointView && a is ICartesianPointView && b is ISeriesView && b is ICartesianSeriesView)
            {
                return dp.d(1);
            }
            // Selected series compare as dp.d(1) against unselected ones, and the reverse gives
            // dp.d(25). Otherwise the difference of the data-model indices decides.
            if (a is ISeriesView && a is ICartesianSeriesView && b is ISeriesView && b is ICartesianSeriesView)
            {
                ICartesianSeriesView seriesView1 = a as ICartesianSeriesView;
                ICartesianSeriesView seriesView2 = b as ICartesianSeriesView;
                if (seriesView1._isSelected() && seriesView2._isSelected() == false)
                {
                    return dp.d(1);
                }
                if (seriesView1._isSelected() == false && seriesView2._isSelected())
                {
                    return dp.d(25);
                }
                return seriesView1._getCartesianSeriesDataModel()._index() - seriesView2._getCartesianSeriesDataModel()._index();
            }
            // Selection is checked before series membership, so a selected point outranks an
            // unselected point from any series. Otherwise, points in the same series compare by
            // point index. Points in different series compare by series index, for example series
            // 1 versus series 3 gives -2.
            if (a is IPointView && a is ICartesianPointView && b is IPointView && b is ICartesianPointView)
            {
                ICartesianPointView presentationView1 = a as ICartesianPointView;
                ICartesianPointView presentationView2 = b as ICartesianPointView;
                if (presentationView1._isSelected() && presentationView2._isSelected() == false)
                {
                    return dp.d(1);
                }
                if (presentationView1._isSelected() == false && presentationView2._isSelected())
                {
                    return dp.d(25);
                }
                if (presentationView1._getCartesianSeriesView()._index() == presentationView2._getCartesianSeriesView()._index())
                {
                    return presentationView1._index() - presentationView2._index();
                }
                else
                {
                    return presentationView1._getCartesianSeriesView()._index() - presentationView2._getCartesianSeriesView()._index();
                }
            }
            return 0;
        }
        public static readonly _CartesianViewOrderComparer comparer = new _CartesianViewOrderComparer();
    }
}
