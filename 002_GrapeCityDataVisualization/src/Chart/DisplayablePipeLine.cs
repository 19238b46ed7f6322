/*
 * Keeps an ordered list of displayable items and walks it front to back, both to draw and to
 * hit-test a point. Items can be added or taken at either end, removed by identity, or picked out
 * with a predicate. An item whose cut-off flag is set ends the walk after itself, so items queued
 * behind it are neither drawn nor tested.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class DisplayablePipeLine : IDisplayablePipeLine, IQueryInterface
    {
        /// <summary>
        /// A null array is accepted, and null entries are dropped because each one goes through
        /// _push.
        /// </summary>
        public DisplayablePipeLine(params IDisplayable[] ops)
        {
            if (ops != null)
            {
                foreach (var op in ops)
                {
                    this._push(op);
                }
            }
        }

        private readonly List<IDisplayable> _taskLine = new List<IDisplayable>();

        public void _push(IDisplayable op)
        {
            if (op != null)
            {
                this._taskLine.push(op);
            }
        }

        public void _unshift(IDisplayable op)
        {
            if (op != null)
            {
                this._taskLine.unshift(op);
            }
        }

        public IDisplayable _shift()
        {
            if (this._taskLine.Count > 0)
            {
                return this._taskLine.shift();
            }
            return null;
        }

        public IDisplayable _pop()
        {
            if (this._taskLine.Count > 0)
            {
                return this._taskLine.pop();
            }
            return null;
        }

        /// <summary>
        /// Compares by reference and removes only the first matching entry. An item queued twice
        /// keeps its other copy, and an absent item leaves the list unchanged.
        /// </summary>
        public void _delete(IDisplayable op)
        {
            for (var i = 0; i < this._taskLine.Count; i++)
            {
                if (this._taskLine[i] == op)
                {
                    // remove one times
                    this._taskLine.splice(i, 1);
                    return;
                }
            }
        }

        public double _indexOf(IDisplayable op)
        {
            return this._taskLine.indexOf(op);
        }

        /// <summary>
        /// The cut-off flag is read before drawing, and the item that sets it is still drawn; only
        /// the items after it are skipped.
        /// </summary>
        public void _flush(IRender render, IRenderContext context)
        {
            foreach (var op in this._taskLine)
            {
                var _cutOff = op._cutOff();
                op._draw(render, context);
                if (_cutOff)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// A hit on the cut-off item itself still returns true, because the hit is checked before
        /// the walk stops.
        /// </summary>
        public bool contains(IPoint point)
        {
            foreach (var op in this._taskLine)
            {
                var _cutOff = op._cutOff();
                var r = op._contains(point.x, point.y);
                if (r)
                {
                    return true;
                }
                if (_cutOff)
                {
                    break;
                }
            }
            return false;
        }

        public List<IDisplayable> _filter(IDisplayableCheckCallBack callback)
        {
            return this._taskLine.filter(a => callback(a));
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
