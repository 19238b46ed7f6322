/*
 * Shapes error bars for plots drawn on radial axes. For each plus or minus value that is not NaN,
 * join and join plus the signed offset are converted to screen units through an axis scale. The
 * horizontal radial axis yields a straight line prototype with a length, and the vertical one
 * yields a sector prototype with a sweep. Point attachment goes through the donut and pie agents.
 * _plus and _minus read back the content that _createContent stored.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarRadialCartesianOverlayItemView
        : _ErrorBarCartesianOverlayItemView, IErrorBarRadialCartesianOverlayItemView 
    {
        #region 构造函数
        public _ErrorBarRadialCartesianOverlayItemView(
            IErrorBarCartesianOverlayView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            IVariability varibility,
            ICartesianPointView pointView)
            : base(overlayView, overlayGroupView, varibility, pointView)
        {
        }
        #endregion

        public IShapePrototype _plus()
        {
            // Null when there is no plus annotation to read.
            return this._plusAnnotation == null ? null : this._plusAnnotation._getContent();
        }

        public IShapePrototype _minus()
        {
            return this._minusAnnotation == null ? null : this._minusAnnotation._getContent();
        }
        protected override AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView)
        {
            // Both the donut and the pie attachment agents are handed to one manager.
            return new AttachmentAgentManager(
                new _DonutErrorBarPointAttachmentAgent(pointView, this),
                new _PieErrorBarPointAttachmentAgent(pointView, this)
            );
        }

        private IRadialAxisView _getVerticalRadialAxisView()
        {
            return this._overlayGroupView._getCartesianGroupView()._verticalAxisView() as IRadialAxisView;
        }

        private IRadialAxisView _getHorizontalRadialAxisView()
        {
            return this._overlayGroupView._getCartesianGroupView()._horizontalAxisView() as IRadialAxisView;
        }

        protected override void _createContent()
        {
            // A NaN plus means no plus bar, and that annotation's content is not touched.
            if (!Functions.isNaN(this._varibility().plus))
            {
                this._plusAnnotation._setContent(this._getContent(this._varibility().plus));
            }
            if (!Functions.isNaN(this._varibility().minus))
            {
                // The minus value is negated so that _getContent sees a negative offset and builds
                // a shape facing the other way.
                this._minusAnnotation._setContent(this._getContent(-this._varibility().minus));
            }
        }

        //两点之前的差值
        private IShapePrototype _getContent(double a)
        {
            var overlay = _errorBarOverlayView()._erroBarDefinition()._getErrorBarOption();
            // endCap sets bThrough, which is passed to whichever prototype is built.
            bool bThrough = overlay.endCap;

            bool isYRelated = this._errorBarOverlayView()._isYRelated();
            // Uses the horizontal radial axis when the swap state equals the negation of the
            // y-relation, for example on unswapped axes with a y-related overlay of false.
            if (this._isSwapedAxes() == (!isYRelated))
            {
                var axisView = this._getHorizontalRadialAxisView();

                double? join = this._varibility().join;

                // A null join gives a null value, and the check below then falls through to return
                // null.
                double? value = axisView._scaleModel._value(join == null ? (double?)null : join.Value + a);
                var pv = axisView._scaleModel._value(join);
                if (pv != null && value != null)
                {
                    // For example, if join 10 maps to 100 and 12 maps to 130, a of 2 gives delta
                    // 30 and len 30. A of -2 mapping to 70 gives delta -30 and the same len, with
                    // the direction flag false.
                    double delta = value.Value - pv.Value;
                    var lineErrorBar = new _RadialLineErrorBarPrototype(a >= 0, bThrough);
                    lineErrorBar.len = Math.abs(delta);
                    return lineErrorBar;
                }
            }
            else
            {
                var axisView = this._getVerticalRadialAxisView();
                var p0 = axisView._scaleModel._value(this._varibility().join);
                var p1 = axisView._scaleModel._value((this._varibility().join == null ? (double?)null : this._varibility().join.Value) + a);
                // The sign of a picks the direction. For a negative a the sweep is negated, so
                // join 10 at 0.5 and 8 at 0.4 give a sweep of 0.1.
                if (a >= 0)
                {
                    var polygonErrorBar = new _RadErrorBarPrototype(true, bThrough);
                    // When p1 is null the prototype is still returned, with its sweep left unset.
                    if (p1 != null)
                    {
                        polygonErrorBar.sweep = p1.Value - p0.Value;
                    }
                    return polygonErrorBar;
                }
                else
                {
                    var polygonErrorBar = new _RadErrorBarPrototype(false, bThrough);
                    if (p1 != null)
                    {
                        polygonErrorBar.sweep = -(p1.Value - p0.Value);
                    }
                    return polygonErrorBar;
                }
            }
            // Reached only on the horizontal path, when either scale result is null.
            return null;
        }
    }


    
}
