/*
 * Keeps an ordered list of displayable items that is drawn and hit-tested in list order. Items can
 * be added at either end, taken from either end, or removed by reference, and null items are never
 * stored. An item whose _cutOff flag is set ends both drawing and hit-testing once it has been
 * handled, so every item after it is skipped.
 */
using GrapeCity.DataVisualization.TypeScript;

using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DisplayablePipeLine : IDisplayablePipeLine, IQueryInterface
    {
        private readonly List<IDisplayable> _pipeLine;


        public _DisplayablePipeLine(params IDisplayable[] ops)
        {
            _pipeLine = new List<IDisplayable>();
            if (ops != null)
            {
                foreach (var op in ops)
                {
                    _push(op);
                }
            }
        }

        public void _push(IDisplayable op)
        {
            if (op != null)
            {
                _pipeLine.push(op);
            }
        }

        public void _unshift(IDisplayable op)
        {
            if (op != null)
            {
                _pipeLine.unshift(op);
            }
        }

        public IDisplayable _shift()
        {
            if (_pipeLine.Count > 0)
            {
                return _pipeLine.shift();
            }
            return null;
        }

        public IDisplayable _pop()
        {
            if (_pipeLine.Count > 0)
            {
                return _pipeLine.pop();
            }
            return null;
        }

        /// <summary>
        /// Compares by reference and removes only the first occurrence, so an item pushed twice is
        /// still listed once afterwards.
        /// </summary>
        public void _delete(IDisplayable op)
        {
            for (var i = 0; i < _pipeLine.Count; i++)
            {
                if (_pipeLine.get(i) == op)
                {
                    _pipeLine.splice(i, 1);
                    return;
                }
            }
        }

        public double _indexOf(IDisplayable op)
        {
            return _pipeLine.indexOf(op);
        }

        public void _flush(IRender render, IRenderContext context)
        {
            foreach (var d in _pipeLine)
            {
                // The flag is read before the item draws, and the item itself is still drawn; only
                // the items after it are skipped.
                bool f = d._cutOff();

                d._draw(render, context);

                if (f)
                {
                    return;
                }
            }
        }

        public bool contains(IPoint point)
        {
            foreach (var d in _pipeLine)
            {
                bool f = d._cutOff();

                var c = d._contains(point.x, point.y);
                // A cut-off item's hit result is final even when it is false, so items after it
                // can never be hit.
                if (f)
                {
                    return c;
                }

                if (c)
                {
                    return true;
                }
            }
            return false;
        }

        public List<IDisplayable> _filter(IDisplayableCheckCallBack callback)
        {
            return _pipeLine.filter(d => callback(d));
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
