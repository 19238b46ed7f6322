/*
 * Hit-tests the treemap plot by asking the root point view first, but only at the plot's own
 * z-level and only for points inside its bounds. Otherwise, or when no point view is hit, the base
 * plot view's hit test decides.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapPlotView<TOwnerView>
    {
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // At another z-level the method returns null without consulting the base hit test.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var bounds = _rectangle();

            if (bounds != null && bounds.contains(point))
            {
                var rootPointView = _rootPointView;
                if (rootPointView != null)
                {
                    var hitTestResult = rootPointView._hitTest(point, currentZLevel, prediction);
                    if (hitTestResult != null)
                    {
                        return hitTestResult;
                    }
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
