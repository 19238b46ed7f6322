/*
 * Supplies shared default styles and helpers that cast or locate chart view objects. Each default
 * style is built once through _StyleUtility, cached in a static field and returned as the same
 * object on every later call. The _to* helpers cast a model to one view interface. Most of them
 * first ask queryInterface with an interface-name string, while _toView and _toPlotView only test
 * the runtime type. The _find* helpers start at a view and follow _getOwnerView upward until they
 * reach a view of the wanted type or run out of owners.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ViewUtility
    {
        /// <summary>
        /// Each of these static fields caches one default style. It stays null until its getter
        /// first runs, then holds the object that every later call returns.
        /// </summary>
        private static IStyle _defaultStyleInstance;

        private static IStyle _defaultTextStyleInstance;

        private static IStyle _defaultLineStyleInstance;

        private static IStyle _defaultBorderStyleInstance;

        private static IStyle _defaultStyleLabelBackgroundInstance;

        private static IStyle _defaultBackgroundStyleInstance;

        public static IStyle _defaultStyle()
        {
            if (null == _defaultStyleInstance)
            {
                // This runs only on the first call. Because the same object is handed out
                // afterwards, a caller that changes a property of the returned style changes it
                // for every other user.
                _defaultStyleInstance = _StyleUtility._buildStyle(null, "Arial", null, "Arial", 1, null, null);
            }
            return _defaultStyleInstance;
        }

        public static IStyle _defaultTextStyle()
        {
            if (null == _defaultTextStyleInstance)
            {
                double? backgroundOpacity = null, opacity = null, strokeWidth = null;
                bool? decoration = null;
                _defaultTextStyleInstance = _StyleUtility._buildStyle(backgroundOpacity, null, opacity, null, strokeWidth, null, decoration);
                // textFill is set on the cached object right after it is built, so it is applied
                // once and every later caller sees "#555".
                _defaultTextStyleInstance.textFill = "#555";
            }
            return _defaultTextStyleInstance;
        }

        public static IStyle _defaultLineStyle()
        {
            if (null == _defaultLineStyleInstance)
            {
                // This uses the stroke builder instead of the full style builder, but follows the
                // same build-once caching.
                _defaultLineStyleInstance = _StyleUtility._buildStrokeStyle(null, "none", 1, null, null);
            }
            return _defaultLineStyleInstance;
        }

        public static IStyle _defaultBorderStyle()
        {
            if (null == _defaultBorderStyleInstance)
            {
                _defaultBorderStyleInstance = _StyleUtility._buildStrokeStyle(null, "#444", 0, null, null);
            }
            return _defaultBorderStyleInstance;
        }

        public static IStyle _defaultLabelBackgroundStyle()
        {
            if (null == _defaultStyleLabelBackgroundInstance)
            {
                _defaultStyleLabelBackgroundInstance = _StyleUtility._buildStyle(null, "transparent", null, "White", 0, null, null);
            }
            return _defaultStyleLabelBackgroundInstance;
        }

        public static IStyle _defaultBackgroundStyle()
        {
            if (null == _defaultBackgroundStyleInstance)
            {
                _defaultBackgroundStyleInstance = _StyleUtility._buildStyle(null, "#f8f8ff", null, null, 0, null, null);
            }
            return _defaultBackgroundStyleInstance;
        }

        /// <summary>
        /// Only a type test is used here, not queryInterface. A null model fails the test and
        /// yields null.
        /// </summary>
        public static IView _toView(IQueryInterface model)
        {
            if (!(model is IView))
            {
                return null;
            }

            return model as IView;
        }

        /// <summary>
        /// Two checks must both pass: queryInterface must return non-null for the name string, and
        /// the object must really implement IDvView, since the as cast yields null otherwise.
        /// </summary>
        public static IDvView _toDvView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.DvView"))
            {
                return null;
            }

            return model as IDvView;
        }

        public static IPlotAreaView _toPlotAreaView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PlotAreaView"))
            {
                return null;
            }

            return model as IPlotAreaView;
        }

        public static ILegendItemView _toLegendItemView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.LegendItemView"))
            {
                return null;
            }

            return model as ILegendItemView;
        }

        public static IPlotListLayoutView _toPlotListLayoutView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PlotListLayoutView"))
            {
                return null;
            }

            return model as IPlotListLayoutView;
        }

        /// <summary>
        /// Like _toView, this relies only on the runtime type test.
        /// </summary>
        public static IPlotView _toPlotView(IQueryInterface model)
        {
            if (!(model is IPlotView))
            {
                return null;
            }

            return model as IPlotView;
        }

        public static ISeriesView _toSeriesView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.SeriesView"))
            {
                return null;
            }

            return model as ISeriesView;
        }

        public static IPointView _toPointView(IQueryInterface model)
        {
            if (null == model.queryInterface("Soldenix.ActiveReports.DataVisualization.PointView"))
            {
                return null;
            }

            return model as IPointView;
        }

        /// <summary>
        /// The search recurses through owners. It returns the view itself if it is an IDvView,
        /// otherwise it repeats on _getOwnerView(). It ends with null once an owner is null. For
        /// example, a point view owned by a series view owned by a dv view returns the third
        /// object. Recursion depth equals the length of the owner chain. Unlike _toDvView, the
        /// match is a type test only.
        /// </summary>
        public static IDvView _findDvView(IView view)
        {
            if (null == view)
            {
                return null;
            }

            if (view is IDvView)
            {
                return view as IDvView;
            }

            return _findDvView(view._getOwnerView());
        }

        public static IPlotAreaView _findPlotAreaView(IView view)
        {
            if (null == view)
            {
                return null;
            }

            if (view is IPlotAreaView)
            {
                return view as IPlotAreaView;
            }

            return _findPlotAreaView(view._getOwnerView());
        }

        public static IPlotView _findPlotView(IView view)
        {
            if (null == view)
            {
                return null;
            }

            if (view is IPlotView)
            {
                return view as IPlotView;
            }

            return _findPlotView(view._getOwnerView());
        }

        /// <summary>
        /// The first view in the owner chain that implements IViewModel wins, starting with the
        /// given view.
        /// </summary>
        public static IViewModel _findViewModel(IView view)
        {
            if (null == view)
            {
                return null;
            }

            if (view is IViewModel)
            {
                return view as IViewModel;
            }

            return _findViewModel(view._getOwnerView());
        }
    }

}
