using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Spreads the smart data labels of a radial plot round its circle once they are laid out: each
    /// label is put on the left or right side by its angle, and labels of one side that overlap are
    /// moved apart vertically, away from the horizontal line through the centre. A moved label keeps
    /// its distance from the centre where it can; otherwise that distance follows the move.
    /// The labels already stand at the caller's offset from the circle, so offset is not read here.
    /// </summary>
    internal static class _SmartLabelManager
    {
        public static void arountCircle(List<IRadialSmartDataLabelView> labelViews, double offset, double cx, double cy)
        {
            var leftLabels = new List<IRadialSmartDataLabelView>();
            var rightLabels = new List<IRadialSmartDataLabelView>();
            foreach (var labelView in labelViews)
            {
                var rect = labelView._rectangle();
                if (rect == null)
                {
                    continue;
                }
                var angle = labelView._getAngle();
                var isLeft = angle.HasValue ? System.Math.Cos(angle.Value) < 0 : rect.left + rect.width / 2 < cx;
                labelView._setPosition((double)(isLeft ? Position.Left : Position.Right));
                (isLeft ? leftLabels : rightLabels).Add(labelView);
            }
            _spread(leftLabels, cy);
            _spread(rightLabels, cy);
        }

        private static void _spread(List<IRadialSmartDataLabelView> labelViews, double cy)
        {
            var above = labelViews.FindAll(l => l._rectangle().top + l._rectangle().height / 2 < cy);
            var below = labelViews.FindAll(l => l._rectangle().top + l._rectangle().height / 2 >= cy);

            // Below the centre the labels are walked downwards and pushed down past the one before.
            below.Sort((a, b) => a._rectangle().top.CompareTo(b._rectangle().top));
            double? limit = null;
            foreach (var labelView in below)
            {
                var rect = labelView._rectangle();
                if (limit.HasValue && rect.top < limit.Value)
                {
                    _move(labelView, limit.Value - rect.top);
                }
                limit = labelView._rectangle().bottom;
            }

            // Above the centre they are walked upwards and pushed up past the one before.
            above.Sort((a, b) => b._rectangle().bottom.CompareTo(a._rectangle().bottom));
            limit = null;
            foreach (var labelView in above)
            {
                var rect = labelView._rectangle();
                if (limit.HasValue && rect.bottom > limit.Value)
                {
                    _move(labelView, limit.Value - rect.bottom);
                }
                limit = labelView._rectangle().top;
            }
        }

        private static void _move(IRadialSmartDataLabelView labelView, double dy)
        {
            if (!labelView._offsety(dy, true))
            {
                labelView._offsety(dy, false);
            }
        }
    }
}
