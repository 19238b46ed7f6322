/*
 * The base for annotation overlay items placed at a single x/y coordinate value.
 * _bindCoordinateValue stores the value and binds to a plot coordinate attachment agent, while
 * _bindPointView binds to a point view's agents and records that view as the parent.
 * _coordinateValue returns a clone whose x and y may be overridden through inner properties. _xs,
 * _ys, _isVisible and the "null" bind state of queryInterface all read through _coordinateValue,
 * so those overrides reach each of them.
 */
using System.Collections.Generic;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XyCoordinateValueCartesianAnnotationOverlayItemView : _CartesianAnnotationOverlayItemView, IXyCoordinateValueCartesianAnnotationOverlayItemView, ICartesianAnnotationOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, ICartesianOverlayItemView
    {
        /// <summary>
        /// Set only by _bindCoordinateValue, which ignores null. Until then, _coordinateValue, _xs
        /// and _ys return null.
        /// </summary>
        private ICoordinateValue __coordinateValue;
        public _XyCoordinateValueCartesianAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) :
            base(overlayView, overlayGroupView)
        {
        }
        public ICoordinateValue _coordinateValue()
        {
            if (__coordinateValue != null)
            {
                // The overrides below are written to the clone, not to the bound value.
                var value = __coordinateValue._clone();
                if (value != null)
                {
                    var coordinateValue = _AnyTypeUtility._toNumberOrNull(_innerProperty("Annotations_CoordinateX", value.x));
                    var coordinateValue1 = _AnyTypeUtility._toNumberOrNull(_innerProperty("Annotations_CoordinateY", value.y));
                    // Both overrides must convert to numbers. For example, if X gives 5 but Y
                    // gives null, the clone keeps its original x and y.
                    if (coordinateValue != null && coordinateValue1 != null)
                    {
                        value.x = (double)coordinateValue;
                        value.y = (double)coordinateValue1;
                    }
                }
                return value;
            }
            else
            {
                return null;
            }
        }
        public override List<double> _xs()
        {
            var coordinateValue = _coordinateValue();
            return coordinateValue == null ? null : new List<double> { coordinateValue.x };
        }
        public override List<double> _ys()
        {
            var coordinateValue = _coordinateValue();
            return coordinateValue == null ? null : new List<double> { coordinateValue.y };
        }
        public _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // Each call builds a new manager from the overlay group's cartesian group view.
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _CartesianPlotCoordinatePointAttachmentAgent(this._overlayGroupView._getCartesianGroupView()) });
        }
        public virtual void _bindPointView(ICartesianPointView pointView)
        {
            if (pointView != null)
            {
                var agentManager = pointView._getAttachmentAgentManager();
                // The point view becomes the parent only when binding to its manager succeeds.
                if (this._bindAttachmentManager(agentManager, "pointView"))
                {
                    this.___parentView = pointView;
                }
            }
        }
        public virtual void _bindCoordinateValue(ICoordinateValue coordinateValue)
        {
            if (coordinateValue != null)
            {
                this.__coordinateValue = coordinateValue;
                _AttachmentAgentManager attachmentManager = this._getAttachmentAgentManager();
                this._bindAttachmentManager(attachmentManager, "coordinateValue");
            }
        }
        public override IAnnotationCartesianOverlayView _cartesianAnnotationOverlayView()
        {
            return this._getAnnotationOverlayView() as IAnnotationCartesianOverlayView;
        }
        public override bool _isVisible()
        {
            var parentPointView = this.___parentView;
            if (parentPointView != null)
            {
                // A hidden parent point view hides this item, whatever its coordinate.
                if (!parentPointView._isVisible())
                {
                    return false;
                }
            }
            var value = this._coordinateValue();
            if (value != null)
            {
                // A coordinate outside either axis range hides the item. Otherwise the base class
                // decides.
                if (this._isValueOutOfXAxisRange(value.x) || this._isValueOutOfYAxisRange(value.y))
                {
                    return false;
                }
            }
            return base._isVisible();
        }
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IXyCoordinateValueCartesianAnnotationOverlayItemView")
            {
                // Only when bindStateType equals the string "null" does this answer with the
                // coordinate value. Every other case goes to the base class.
                if (this.bindStateType == "null")
                {
                    return _coordinateValue();
                }
            }
            return base.queryInterface(name);
        }
    }
}
