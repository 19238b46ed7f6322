/*
 * Orders cartesian chart views, both whole series and their individual points, for a
 * comparison-based sort. The public _compare checks the runtime interfaces of both arguments and
 * routes the pair to one of three protected overloads. Points from different series are compared
 * by their owning series. Pairs with matching selection state end with an index difference.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{


    class _CartesianSeriesFirstOrderComparer : IComparer<IView>
    {
        /// <summary>
        /// The comparer holds no fields, so one shared instance serves every caller.
        /// </summary>
        public static readonly _CartesianSeriesFirstOrderComparer instance = new _CartesianSeriesFirstOrderComparer();

        /// <summary>
        /// Any pairing other than the four series/point combinations checked below returns 0.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            if (a is ISeriesView && a is ICartesianSeriesView
                && b is IPointView && b is ICartesianPointView)
            {
                return _compare(a as ICartesianSeriesView, b as ICartesianPointView);
            }

            if (a is IPointView && a is ICartesianPointView
                 && b is ISeriesView && b is ICartesianSeriesView)
            {
                // A point-versus-series pair is swapped so the series-first overload can handle
                // it, and its result is negated.
                return -_compare(b as ICartesianSeriesView, a as ICartesianPointView);
            }

            if (a is ISeriesView && a is ICartesianSeriesView
                && b is ISeriesView && b is ICartesianSeriesView)
            {

                return _compare(a as ICartesianSeriesView, b as ICartesianSeriesView);
            }

            if (a is IPointView && a is ICartesianPointView
                && b is IPointView && b is ICartesianPointView)
            {
                return _compare(a as ICartesianPointView, b as ICartesianPointView);
            }

            return 0.0;
        }

        protected double _compare(ICartesianPointView a, ICartesianPointView b)
        {
            // Series views are compared by reference here, so two points of the same series view
            // skip this branch.
            if (a._getCartesianSeriesView() != b._getCartesianSeriesView())
            {
                return _compare(a._getCartesianSeriesView(), b._getCartesianSeriesView());
            }

            if (a._isSelected() && !b._isSelected())
            {
                return 1.0;
            }

            if (!a._isSelected() && b._isSelected())
            {
                return 25.0;
            }

            // Within one series and one selection state this is the index difference; for example,
            // indices 3 and 5 give -2.
            return a._index() - b._index();
        }

        protected double _compare(ICartesianSeriesView a, ICartesianSeriesView b)
        {
            if (a._isSelected() && !b._isSelected())
            {
                return 1.0;
            }

            if (!a._isSelected() && b._isSelected())
            {
                return 25.0;
            }
            // The index comes from each series' data model, not from the view.
            return a._getCartesianSeriesDataModel()._index() - b._getCartesianSeriesDataModel()._index();
        }

        protected double _compare(ICartesianSeriesView a, ICartesianPointView b)
        {
            // A point whose owning series is a itself yields 25 without consulting selection or
            // index.
            if (b._getCartesianSeriesView() == a)
            {
                return 25.0;
            }

            // Otherwise a is compared with the point's series, and any nonzero result is used as
            // is.
            var result = _compare(a, b._getCartesianSeriesView());
            if (result != 0)
            {
                return result;
            }

            return 25.0;
        }

    }
}
