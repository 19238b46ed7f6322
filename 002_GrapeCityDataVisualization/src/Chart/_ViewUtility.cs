/*
 * Holds lazily created default styles for charts and a lookup of the owning data-visualization
 * view. Each style getter builds its style through `_StyleUtility` on first call and caches it in
 * a static field. Later calls return that same object, so the instance is shared by every caller.
 * `_dvView` climbs the owner-view chain until it finds an `IDvView`.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ViewUtility
    {
        /// <summary>
        /// Each cache starts as null and is filled on the first call to its getter. A caller that
        /// changes a returned style changes it for every later caller.
        /// </summary>
        private static IStyle _fReportDefaultStyle;
        private static IStyle _fReportDefaultTextStyle;
        private static IStyle _fReportDefaultLineStyle;
        private static IStyle _fReportDefaultBorderStyle;
        private static IStyle _fLabelBackgroundStyle;
        private static IStyle _fBackgroundStyle;

        public static IStyle _defaultStyle()
        {
            if(_fReportDefaultStyle == null)
            {
                _fReportDefaultStyle = _StyleUtility._buildStyle(null, "", null, "", 1, null, null);
            }
            return _fReportDefaultStyle;
        }
        public static IStyle _defaultTextStyle()
        {
            if(_fReportDefaultTextStyle == null)
            {
                var lLineHeight = default(double?);

                _fReportDefaultTextStyle = _StyleUtility._buildStyle(null, null, null, null, lLineHeight, null, null);
                // The text fill is set after building, on the cached object, so it is part of the
                // shared default.
                _fReportDefaultTextStyle.textFill = "";
            }
            return _fReportDefaultTextStyle;
        }
        public static IStyle _defaultLineStyle()
        {
            if (_fReportDefaultLineStyle == null)
            {
                _fReportDefaultLineStyle = _StyleUtility._buildStrokeStyle(null, "", 1, null, null);
            }
            return _fReportDefaultLineStyle;
        }
        public static IStyle _defaultBorderStyle()
        {
            if (_fReportDefaultBorderStyle == null)
            {
                _fReportDefaultBorderStyle = _StyleUtility._buildStrokeStyle(null, "", 0, null, null);
            }
            return _fReportDefaultBorderStyle;
        }
        public static IStyle _defaultLabelBackgroundStyle()
        {
            if (_fLabelBackgroundStyle == null)
            {
                _fLabelBackgroundStyle = _StyleUtility._buildStyle(null, "", null, "", 0, null, null);
            }
            return _fLabelBackgroundStyle;
        }
        public static IStyle _defaultBackgroundStyle()
        {
            if (_fBackgroundStyle == null)
            {
                _fBackgroundStyle = _StyleUtility._buildStyle(null, "", null, null, 0, null, null);
            }
            return _fBackgroundStyle;
        }

        /// <summary>
        /// Returns the view itself when it is an IDvView; otherwise it recurses through
        /// `_getOwnerView` until it finds one. It returns null when the chain ends with no IDvView.
        /// </summary>
        public static IDvView _dvView(IView view)
        {
            if(view is IDvView)
            {
                return view as IDvView;
            }

            view = view._getOwnerView();

            if(view == null)
            {
                return null;
            }

            return _ViewUtility._dvView(view);
        }
    }
}
