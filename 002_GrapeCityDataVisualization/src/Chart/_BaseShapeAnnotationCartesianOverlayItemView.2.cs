/*
 * Shape annotation item that is anchored either to a data point view or to a coordinate value.
 * Binding a point view goes through that point's attachment manager and, on success, makes the
 * point the parent view. Binding a coordinate value stores it and binds through a new manager that
 * holds one cartesian plot coordinate agent. The coordinate, possibly adjusted through
 * _innerProperty, feeds _xs, _ys, the visibility check and queryInterface.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class for ellipse and image overlay item
    /// </summary>
    public abstract class _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
        IShapeAnnotationCartesianOverlayItemView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Stays null until _bindCoordinateValue receives a non-null value; until then
        /// _coordinateValue returns null.
        /// </summary>
        private ICoordinateValue coordinateValue;

        public _BaseShapeAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        public ICoordinateValue _coordinateValue()
        {
            if(this.coordinateValue != null)
            {
                // Adjustments are written onto the _clone result, not onto the stored field.
                var cv = this.coordinateValue._clone();

                var px = _AnyTypeUtility._toNumberOrNull(_innerProperty("coordinateValue.x", cv.x, false));
                var py = _AnyTypeUtility._toNumberOrNull(_innerProperty("coordinateValue.y", cv.y, false));

                // Both replacements must convert to numbers or neither is applied: with px 5 and
                // py null, the clone keeps its original x and y.
                if (px != null && py != null)
                {
                    cv.x = px.Value;
                    cv.y = py.Value;
                }

                return cv;
            }

            return null;
        }

        /// <summary>
        /// Returns a one-element list holding the coordinate's x, or null when no coordinate is
        /// bound.
        /// </summary>
        public override List<double> _xs()
        {
            var coordinateValue = this._coordinateValue();
            if(coordinateValue != null)
            {
                return new List<double>() { coordinateValue.x };
            }

            return null;
        }

        public override List<double> _ys()
        {
            var coordinateValue = this._coordinateValue();
            if(coordinateValue != null)
            {
                return new List<double>() { coordinateValue.y };
            }

            return null;
        }

        public _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // Builds a new manager on each call.
            return new _AttachmentAgentManager(new _AttachmentAgent[]
            {
                new _CartesianPlotCoordinatePointAttachmentAgent(this._overlayGroupView._getCartesianGroupView())
            });
        }

        public virtual void _bindPointView(ICartesianPointView pointView)
        {
            if(pointView != null)
            {
                var attachmentAgentManager = pointView._getAttachmentAgentManager();

                // This tag string is the one queryInterface compares with bindStateType. The
                // parent view is set only when binding succeeds.
                if(this._bindAttachmentManager(attachmentAgentManager, "_bindPointView"))
                {
                    this._parentView = pointView;
                }
            }
        }

        public virtual void _bindCoordinateValue(ICoordinateValue coordinateValue)
        {
            if(coordinateValue != null)
            {
                // Stored before binding and kept even if _bindAttachmentManager returns false,
                // since its result is not checked here.
                this.coordinateValue = coordinateValue;

                var attachmentAgentManager = _getAttachmentAgentManager();

                _bindAttachmentManager(attachmentAgentManager, "_bindCoordinateValue");
            }
        }

        /// <summary>
        /// Hidden when the parent view is hidden, or when the coordinate lies outside either axis
        /// range, such as x 11 on an x axis spanning 0 to 10. Otherwise base visibility decides.
        /// </summary>
        public override bool _isVisible()
        {
            var parentView = this._parentView;
            if (parentView != null)
            {
                if (!parentView._isVisible())
                {
                    return false;
                }
            }

            var coordinateValue = _coordinateValue();
            if (coordinateValue != null)
            {
                if (_isValueOutOfXAxisRange(coordinateValue.x) || _isValueOutOfYAxisRange(coordinateValue.y))
                {
                    return false;
                }
            }

            return base._isVisible();
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The coordinate is exposed only for coordinate-value binding. Other names and other
            // bind states fall through to the base.
            if(name == "ICoordinateValue")
            {
                if(this.bindStateType == "_bindCoordinateValue")
                {
                    return this._coordinateValue();
                }
            }

            return base.queryInterface(name);
        }
    }
}
