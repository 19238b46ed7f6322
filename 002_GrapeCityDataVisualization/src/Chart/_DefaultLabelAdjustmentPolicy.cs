/*
 * Keeps a data label inside a limit rectangle by shifting it only by its overshoot, and provides
 * one shared instance of this policy.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLabelAdjustmentPolicy : ILabelAdjustmentPolicy
    {
        //数据标签调整策略 标签必须位于Grid的Rectangle中
        public void adjustLabel(ISupportTranslateLabelView label, IRectangle labelRectangle, IRectangle limitRectangle)
        {
            // Each side is tested against labelRectangle as passed in. A label with left -5
            // against a limit left of 0 moves right by 5. Horizontal and vertical checks are
            // separate, so a label past a corner gets two moves.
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

        private static _DefaultLabelAdjustmentPolicy _defaultLabelAdjustmentPolicy_;

        /// <summary>
        /// Synchronized locks on the type, so concurrent first calls cannot create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _DefaultLabelAdjustmentPolicy _defaultLabelAdjustmentPolicy()
        {
            if (_defaultLabelAdjustmentPolicy_ == null)
            {
                _defaultLabelAdjustmentPolicy_ = new _DefaultLabelAdjustmentPolicy();
            }
            return _defaultLabelAdjustmentPolicy_;
        }
    }
}
