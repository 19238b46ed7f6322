/*
 * Overlay that puts a text annotation on each point listed by the option's pointPath. The path is
 * parsed again on every query, and item views are not stored here. They are found through each
 * text cartesian point's own _overlayItemViews list, keeping those whose overlay view is this
 * instance. useData initializes each item and then runs its conditional format rules. The
 * overlay's bounding box is the union of its visible items' boxes, exposed under "BOXED_OBJECT".
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextPointAnnotationOverlayView : _BaseAnnotationOverlayView<IPlotView, IAnnotationOverlayDefinition, IAnnotationOverlayItemView>, IBoxBounded
    {
        #region Constructor
        public _TextPointAnnotationOverlayView(IPlotView plotView, IAnnotationOverlayDefinition definition) : base(plotView, definition) { }
        #endregion

        private List<IPointView> _getPointViews()
        {
            // A null parse result becomes an empty list, so callers loop without a null check.
            var points = AnnotationLib._parsePointPath(_owner, _definition._getAnnotationOverlayOption().pointPath);
            if (points == null)
            {
                return new List<IPointView>();
            }
            return points;
        }

        protected _TextPointAnnotationOverlayItemView _createOverlayItemView(_TextCartesianPointView pointView)
        {
            return _createOverlayItemView(this, pointView);
        }

        _TextPointAnnotationOverlayItemView _createOverlayItemView(_TextPointAnnotationOverlayView view, ICartesianPointView pointView)
        {
            // Only the TEXT_ANNOTATION_LAYOUT type yields an item view; any other type returns
            // null.
            if (view._type() == _AnnotationIOverlayOption.TEXT_ANNOTATION_LAYOUT)
            {
                return new _TextPointTextAnnotationOverlayItemView(view, pointView);
            }
            return null;
        }

        public override void _buildOverlayItemViews()
        {
            // Only _TextCartesianPointView points get an item view; other point kinds in the path
            // are skipped.
            foreach (var point in this._getPointViews())
            {
                if (point is _TextCartesianPointView)
                {
                    if (point is _TextCartesianPointView)
                    {
                        _createOverlayItemView(point as _TextCartesianPointView);
                    }
                }
            }
        }

        public override void useData()
        {
            foreach (var _IOverlayItemView in _getAnnotationOverlayItemViews())
            {
                // Initialization comes first because it resets the symbol from the option, and the
                // rules that follow may then replace or clear it.
                _IOverlayItemView.initialize();
                _IOverlayItemView._runConditionalFormatRules();
            }
        }

        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            var result = new List<IAnnotationOverlayItemView>();
            // Rebuilt from a fresh parse of pointPath on every call, so layout, drawing and bounds
            // each re-read the path.
            foreach (var point in _getPointViews())
            {
                if (point is _TextCartesianPointView)
                {
                    foreach (var item in (point as _TextCartesianPointView)._overlayItemViews())
                    {
                        var itemView = _isChild(item);
                        if (itemView != null)
                        {
                            result.push(itemView);
                        }
                    }
                }
            }
            return result;
        }

        protected _TextPointTextAnnotationOverlayItemView _isChild(IOverlayItemView overlayItemView)
        {
            // Reference comparison with this skips items that other overlays attached to the same
            // point; an item of another class gives null through the as cast.
            if (overlayItemView._getOverlayView() == this)
            {
                return overlayItemView as _TextPointTextAnnotationOverlayItemView;
            }
            return null;
        }

        public IRectangle _getBoundingRectangle()
        {
            var rectangles = new List<IRectangle>();
            foreach (var _overlayItemView in _getAnnotationOverlayItemViews())
            {
                if (_overlayItemView._isVisible())
                {
                    // Hidden items, and items that do not answer "BOXED_OBJECT" with an
                    // IBoxBounded, add nothing to the union.
                    var boxedObject = _overlayItemView.queryInterface("BOXED_OBJECT") as IBoxBounded;
                    if (boxedObject != null)
                    {
                        rectangles.push(boxedObject._getBoundingRectangle());
                    }
                }
            }
            // Returns null rather than an empty rectangle when no item contributes a box.
            if (rectangles.Count > 0)
            {
                return _RectangleUtility._unionOfRectangles(rectangles.toArray());
            }
            else
            {
                return null;
            }
        }
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "BOXED_OBJECT")
            {
                return BoxBounded._pack(this);
            }
            return base.queryInterface(name);
        }
    }
}
