/*
 * Shapes error bars for rectangular x/y plots. Each plus or minus value that is not NaN becomes a
 * rectangular prototype. Its barLen is the screen distance between join and join plus the signed
 * offset, measured on the y or x axis chosen by the overlay's y-relation. Point attachment goes
 * through a replace-join agent and a plain rectangular agent.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarXyCartesianOverlayItemView
        : _ErrorBarCartesianOverlayItemView, IErrorBarXyCartesianOverlayItemView
    {
        #region 构造函数

        public _ErrorBarXyCartesianOverlayItemView(
       IErrorBarCartesianOverlayView overlayView,
       ICartesianOverlayGroupView overlayGroupView,
       IVariability varibility,
       ICartesianPointView pointView)
       : base(overlayView, overlayGroupView, varibility, pointView)
        {
        }
        #endregion

        protected override AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView)
        {
            return new AttachmentAgentManager(
                 new _RectangularReplaceJoinErrorBarPointAttachmentAgent(pointView, this),
                 new _RectangularErrorBarPointAttachmentAgent(pointView, this)
             );
        }

        public IAxisView _getAxisBy(bool isYRelated)
        {
         
            // A y-related overlay is measured on the y axis view, otherwise on the x axis view.
            return isYRelated ? this._overlayGroupView._getCartesianGroupView()._yAxisView() : this._overlayGroupView._getCartesianGroupView()._xAxisView();
        }

        protected override void _createContent()
        {
            if (!Functions.isNaN(_varibility().plus))
            {
                _plusAnnotation._setContent(this._getContent(this._varibility().plus));
            }
            if (!Functions.isNaN(_varibility().minus))
            {
                // The minus value is negated, so the prototype is built facing the opposite
                // direction.
                _minusAnnotation._setContent(this._getContent(-this._varibility().minus));
            }
                 
        }

        //两点之前的差值
        private IShapePrototype _getContent(double difference)
        {
            var overlay = _errorBarOverlayView()._erroBarDefinition()._getErrorBarOption();
            var bThrough = overlay.endCap;

            bool isYRelated = this._errorBarOverlayView()._isYRelated();
            var axisView = _getAxisBy(isYRelated);

            var join = this._varibility().join;


            // The sign of the difference sets the direction, and the y-relation sets the bar's
            // axis.
            var errRec = new _RectangularErrorBarPrototype(isYRelated, difference >= 0, bThrough);

            var p0 = axisView._scaleModel._value(join);
            // A null join is taken as 0 for the offset, and null scale results count as 0 in the
            // subtraction. For example, join 5 mapping to 200 and 7 mapping to 180 give p2 -20 and
            // barLen 20.
            var p1 = axisView._scaleModel._value((join == null ? 0 : join.Value) + difference);
            var p2 = (p1 == null ? 0 : p1.Value) - (p0 == null ? 0 : p0.Value);
            errRec.barLen = Math.abs(p2);

            return errRec;
        }
    }
}
