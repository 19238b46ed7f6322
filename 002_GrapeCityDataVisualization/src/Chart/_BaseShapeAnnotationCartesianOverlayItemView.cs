/*
 * Extends the Cartesian annotation item so that a shape annotation can be bound either to a data
 * point view or to a fixed coordinate value. Each read of the coordinate takes a clone of the
 * bound value and replaces its x and y with the "x" and "y" inner properties, but only when both
 * convert to numbers. That coordinate feeds _xs, _ys and the visibility check. An item is hidden
 * when its parent view is hidden or its coordinate lies outside either axis range; otherwise the
 * base decides. Binding goes through _bindAttachmentManager with a state-type name, and only a
 * successful "DataPoint" bind records the point as the parent view.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IAnnotationCartesianOverlayItemView, IShapeAnnotationCartesianOverlayItemView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Only _bindCoordinateValue assigns this field, so items bound to a point view keep it
        /// null and _coordinateValue returns null for them.
        /// </summary>
        private ICoordinateValue? _boundCoordinateValue;

        public _BaseShapeAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        public ICoordinateValue? _coordinateValue() // IAnnotationOverlayItemView
        {
            if (_boundCoordinateValue != null)
            {
                // The x and y overrides are written to the result of _clone and not to the stored
                // value, so repeated calls start again from the bound coordinate.
                ICoordinateValue clone = _boundCoordinateValue._clone();
                double? x = _AnyTypeUtility._toNumberOrNull(_innerProperty("x", clone.x, true));
                double? y = _AnyTypeUtility._toNumberOrNull(_innerProperty("y", clone.y, true));
                // Both overrides apply together or not at all: if x converts to 5 but y gives
                // null, the returned clone keeps its original x and y.
                if (x != null)
                {
                    if (y != null)
                    {
                        clone.x = (double)x;
                        clone.y = (double)y;
                    }
                }

                return clone;
            }

            return null;
        }

        public override List<double>? _xs()
        {
            ICoordinateValue? coordinateValue = _coordinateValue();
            if (coordinateValue != null)
            {
                return new List<double>() { coordinateValue.x };
            }

            return null;
        }

        public override List<double>? _ys()
        {
            ICoordinateValue? coordinateValue = _coordinateValue();
            if (coordinateValue != null)
            {
                return new List<double>() { coordinateValue.y };
            }

            return null;
        }

        /// <summary>
        /// A new manager is built on every call, holding a single agent tied to the Cartesian group
        /// view; _bindCoordinateValue binds against it.
        /// </summary>
        public _AttachmentAgentManager _getAttachmentAgentManager()
        {
            _AttachmentAgent[] attachmentAgents = new _AttachmentAgent[1];
            attachmentAgents[0] = new _CartesianPlotCoordinatePointAttachmentAgent(_overlayGroupView._getCartesianGroupView());
            return new _AttachmentAgentManager(attachmentAgents);
        }

        /// <summary>
        /// A null point view is ignored. The point becomes the parent view only if its own
        /// attachment manager binds under "DataPoint", and _isVisible then checks that parent.
        /// </summary>
        public virtual void _bindPointView(ICartesianPointView pointView)
        {
            if (pointView != null)
            {
                _AttachmentAgentManager attachmentAgentManager = pointView._getAttachmentAgentManager();
                if (_bindAttachmentManager(attachmentAgentManager, "DataPoint"))
                {
                    ___parentView = pointView;
                }
            }
        }

        /// <summary>
        /// The coordinate is stored before the bind call and the bind result is not checked, so
        /// _coordinateValue returns it either way.
        /// </summary>
        public virtual void _bindCoordinateValue(ICoordinateValue coordinateValue)
        {
            if (coordinateValue != null)
            {
                _boundCoordinateValue = coordinateValue;
                _bindAttachmentManager(_getAttachmentAgentManager(), "Rc4620701a4d5481bbb6dc3506eeecd36");
            }
        }

        /// <summary>
        /// Checks run in order: a hidden parent view wins first, then an out-of-range coordinate on
        /// either axis, and only then the base visibility.
        /// </summary>
        public override bool _isVisible()
        {
            IView? ParentView = ___parentView;
            if (ParentView != null)
            {
                if (!ParentView._isVisible())
                {
                    return false;
                }
            }

            ICoordinateValue? coordinateValue = _coordinateValue();
            if (coordinateValue != null)
            {
                if (_isValueOutOfXAxisRange(coordinateValue.x) || _isValueOutOfYAxisRange(coordinateValue.y))
                {
                    return false;
                }
            }

            return base._isVisible();
        }

        /// <summary>
        /// Answers that name with the current coordinate value only when the bind state type is
        /// "DataPoint"; every other name or state goes to the base.
        /// </summary>
        public override IQueryInterface? queryInterface(string name)
        {
            if (name == "__IAnnotationOverlayItemView")
            {
                if (bindStateType == "DataPoint")
                {
                    return _coordinateValue();
                }
            }

            return base.queryInterface(name);
        }
    }

}
