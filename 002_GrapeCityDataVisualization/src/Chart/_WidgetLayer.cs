/*
 * A render layer that keeps trackers in a list and draws them in insertion order each time it
 * renders. hitTest always returns null, so this layer never reports a hit. Trackers are appended,
 * removed by looking up their index, or all dropped by _reset, which swaps in a new list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WidgetLayer : ILayer
    {
        private List<ITracker> _trackers;

        public _WidgetLayer()
        {
            this._trackers = new List<ITracker>();
        }

        public void render(IRender render)
        {
            foreach (ITracker i in this._trackers)
            {
                i.draw(render);
            }
        }

        public IHitTestResult hitTest(IPoint point)
        {
            return null;
        }

        public void _appendTracker(ITracker tracker)
        {
            this._trackers.push(tracker);
        }

        public void _removeTracker(ITracker tracker)
        {
            this._trackers.splice(this._trackers.indexOf(tracker), 1);
        }

        public void _reset()
        {
            this._trackers = new List<ITracker>();
        }

    }
}
