/*
 * Orders cartesian series views and point views against each other using selection state and
 * index. Any pair that is not two cartesian series or cartesian point views compares as 0.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _CartesianViewComparer : IComparer<IView>
    {
        public double _compare(IView a, IView b)
        {
            if (a is ISeriesView && a is ICartesianSeriesView && b is IPointView && b is ICartesianPointView)
            {
                return _compareWithPointAfterSeries(a as ICartesianSeriesView, b as ICartesianPointView);
            }
            // Mirrors the series-before-point case by swapping the arguments and negating the
            // result, keeping the ordering antisymmetric.
            if (a is IPointView && a is ICartesianPointView && b is ISeriesView && b is ICartesianSeriesView)
            {
                return (-1) * _compareWithPointAfterSeries(b as ICartesianSeriesView, a as ICartesianPointView);
            }
            if (a is ISeriesView && a is ICartesianSeriesView && b is ISeriesView && b is ICartesianSeriesView)
            {
                return _compareOfSeries(a as ICartesianSeriesView, b as ICartesianSeriesView);
            }
            if (a is IPointView && a is ICartesianPointView && b is IPointView && b is ICartesianPointView)
            {
                return _compareOfPoint(a as ICartesianPointView, b as ICartesianPointView);
            }
            return 0;
        }
        /// <summary>
        /// Points from different series are ordered by their series. Inside one series, a selected
        /// point compares as dp.d(1) against an unselected one, and an unselected point compares as
        /// dp.d(25) against a selected one. Points with the same selection state fall back to the
        /// difference of their point indices, so indices 2 and 5 give -3.
        /// </summary>
        protected double _compareOfPoint(ICartesianPointView a, ICartesianPointView b)
        {
            if (a._getCartesianSeriesView() != b._getCartesianSeriesView())
            {
                return _compareOfSeries(a._getCartesianSeriesView(), b._getCartesianSeriesView());
            }
            if (a._isSelected() && b._isSelected() == false)
            {
                return dp.d(1);
            }
            if (a._isSelected() == false && b._isSelected())
            {
                return dp.d(25);
            }
            return a._index() - b._index();
        }
        protected double _compareOfSeries(ICartesianSeriesView a, ICartesianSeriesView b)
        {
            if (a._isSelected() && b._isSelected() == false)
            {
                return dp.d(1);
            }
            if (a._isSelected() == false && b._isSelected())
            {
                return dp.d(25);
            }
            // If both or neither series are selected, the difference of the data-model indices
            // decides, for example 4 - 1 = 3.
            return a._getCartesianSeriesDataModel()._index() - b._getCartesianSeriesDataModel()._index();
        }
        /// <summary>
        /// A series compared with one of its own points always gives dp.d(25). For a point of
        /// another series, the series order decides, and dp.d(25) is returned only when that
        /// comparison is a tie.
        /// </summary>
        protected double _compareWithPointAfterSeries(ICartesianSeriesView a, ICartesianPointView b)
        {
            if (b._getCartesianSeriesView() == a)
            {
                return dp.d(25);
            }
            double result = _compareOfSeries(a, b._getCartesianSeriesView());
            if (result != 0)
            {
                return result;
            }
            return dp.d(25);
        }
        /// <summary>
        /// Shared stateless instance, so callers need not create their own comparer.
        /// </summary>
        public static readonly _CartesianViewComparer comparer = new _CartesianViewComparer();
    }
}
