/*
 * Provides one shared label adjustment policy that moves a label back inside a limit rectangle by
 * translating it.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLabelAdjustmentPolicy : ILabelAdjustmentPolicy
    {
        private static _DefaultLabelAdjustmentPolicy _defaultPolicy;

        /// <summary>
        /// The lock on the type keeps concurrent first calls from creating two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _DefaultLabelAdjustmentPolicy _defaultLabelAdjustmentPolicy()
        {
            if (_DefaultLabelAdjustmentPolicy._defaultPolicy == null)
            {
                _DefaultLabelAdjustmentPolicy._defaultPolicy = new _DefaultLabelAdjustmentPolicy();
            }

            return _DefaultLabelAdjustmentPolicy._defaultPolicy;
        }

        /// <summary>
        /// Each edge is checked on its own: a label past the left or top limit is moved right or
        /// down by the overshoot, and one past the right or bottom limit is moved back. For
        /// example, a left edge of 5 with a limit left of 10 moves the label 5 to the right. A
        /// label wider or taller than the limit can trigger both shifts on one axis, with the right
        /// or bottom move applied last.
        /// </summary>
        public void adjustLabel(ISupportTranslateLabelView label, IRectangle labelRectangle, IRectangle limitRectangle)
        {
            if (labelRectangle.left < limitRectangle.left)
            {
                label._translate(limitRectangle.left - labelRectangle.left, 0);
            }
            if (labelRectangle.top < limitRectangle.top)
            {
                label._translate(0, limitRectangle.top - labelRectangle.top);
            }
            if (labelRectangle.right > limitRectangle.right)
            {
                label._translate(limitRectangle.right - labelRectangle.right, 0);
            }
            if (labelRectangle.bottom > limitRectangle.bottom)
            {
                label._translate(0, limitRectangle.bottom - labelRectangle.bottom);
            }
        }
    }
}
