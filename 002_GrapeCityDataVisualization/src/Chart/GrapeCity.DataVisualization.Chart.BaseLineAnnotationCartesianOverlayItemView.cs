/*
 * An abstract cartesian annotation item view for annotations defined by a start and an end
 * coordinate. Each endpoint has two sources. The first is an inner property looked up by a
 * property index, which wins when it parses. The second is a fallback value stored through
 * _setStart or _setEnd. _xs, _ys, _isVisible and queryInterface all read through _start and _end,
 * so both endpoints must resolve before the item reports coordinates, counts as visible or exposes
 * itself as an attachment agent. The constructor binds a manager holding one cartesian line
 * attachment agent for the item's group view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Hit;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _BaseLineAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ILineCoordinateValues
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Fallback start used when the inner start property is absent or unparsable; it may stay
        /// null if nothing valid was ever set.
        /// </summary>
        ICoordinateValue _startCoordinateValue;

        ICoordinateValue _endCoordinateValue;

        public _BaseLineAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {
            var attachmentManager = _getAttachmentAgentManager();
            _bindAttachmentManager(attachmentManager, "line coordinate values");
        }

        protected override string _createIdentityContent() {
            // The hash input is the owner's id followed by the owner's current item count, e.g. id
            // "a" with 2 items hashes "a2", so the result depends on how many items were already
            // pushed when it runs.
            return _Utility._hashCode("" + ((_owner._id() + _owner._getAnnotationOverlayItemViews().Count.ToString())));
        }

        /// <summary>
        /// A string that fails to parse is ignored and the previous stored start is kept, so a bad
        /// value cannot clear an earlier good one.
        /// </summary>
        public void _setStart(string value) {
            var coordinateValue = _AnnotationLib._parseCoordinateValue(value);
            if (coordinateValue != null) {
                _startCoordinateValue = coordinateValue;
            }
        }

        public void _setEnd(string value) {
            var coordinateValue = _AnnotationLib._parseCoordinateValue(value);
            if (coordinateValue != null) {
                _endCoordinateValue = coordinateValue;
            }
        }

        /// <summary>
        /// The inner property overrides the stored value on every call and is re-parsed each time;
        /// the result is null only when neither source yields a coordinate.
        /// </summary>
        public ICoordinateValue _start() {
            var startValue = _innerProperty("" + (_propertyIndex_Start), null, false);
            if(startValue != null) {
                var coordinateValue = _AnnotationLib._parseCoordinateValue(_AnyTypeUtility._toStringOrNull(startValue));
                if (coordinateValue != null) {
                    return coordinateValue;
                }
            }
            return _startCoordinateValue;
        }

        public ICoordinateValue _end() {
            var endValue = _innerProperty("" + (_propertyIndex_End), null, false);
            if (endValue != null) {
                var coordinateValue = _AnnotationLib._parseCoordinateValue(_AnyTypeUtility._toStringOrNull(endValue));
                if (coordinateValue != null) {
                    return coordinateValue;
                }
            }
            return _endCoordinateValue;
        }

        /// <summary>
        /// String form of the resolved start, or null when no start resolves.
        /// </summary>
        public string start {
            get {
                var s = _start();
                if (s != null) {
                    return s._toString();
                }
                return null;
            }
        }

        public string end {
            get {
                var s = _end();
                if (s != null) {
                    return s._toString();
                }
                return null;
            }
        }

        public _AttachmentAgentManager _getAttachmentAgentManager() {
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _CartesianCoordinateLineAttachmentAgent(_overlayGroupView._getCartesianGroupView()) });
        }

        /// <summary>
        /// Returns [start.x, end.x], or null when either endpoint is missing, so callers must
        /// handle null rather than an empty list.
        /// </summary>
        public override List<double> _xs() {
            if(_start() != null && _end() != null) {
                return new List<double>() { _start().x, _end().x };
            }
            return null;
        }

        public override List<double> _ys() {
            if (_start() != null && _end() != null) {
                return new List<double>() { _start().y, _end().y };
            }
            return null;
        }

        /// <summary>
        /// Hidden unless both endpoints resolve and all four of their x and y values lie inside the
        /// axis ranges; only then does the base rule decide.
        /// </summary>
        public override bool _isVisible() {
            var start = _start();
            var end = _end();
            if (start == null || end == null) {
                return false;
            }
            if (_isValueOutOfXAxisRange(start.x) || _isValueOutOfXAxisRange(end.x)) {
                return false;
            }
            if (_isValueOutOfYAxisRange(start.y) || _isValueOutOfYAxisRange(end.y)) {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// The item answers as its own attachment agent only while bound and with both endpoints
        /// resolved; every other case falls through to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name) {
            if (name == _NameTable._AttachmentAgent) {
                if (bindStateType == BindStateType.IsBinded) {
                    if(_start() != null && _end() != null) {
                        return this;
                    }
                }
            }
            return base.queryInterface(name);
        }
    }
}
