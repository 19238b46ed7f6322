/*
 * Base for shapes built from paths: subclasses supply the paths and the box, and hit testing walks
 * those paths. _contain reports a hit inside any path's fill or, when the stroke width is
 * positive, on that path's stroke at that width. _containStroke tests strokes only, using a
 * padding derived from the stroke width. Refresh, render refresh and draw do nothing unless a
 * subclass overrides them.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PathPrototype : IShapePrototype
    {
        private double _strokeWidth;
        protected abstract List<IPath> _paths();

        public double strokeWidth
        {
            get => _strokeWidth;
            set
            {
                // NaN and zero both become 0, which turns stroke testing off in both contain
                // methods; negative values are stored but also fail their > 0 checks.
                if (value == 0 || Functions.isNaN(value))
                {
                    _strokeWidth = 0;
                }
                else
                {
                    _strokeWidth = value;
                }

            }
        }

        public abstract IRectangle _box();

        public virtual void _refresh(IRender render)
        {
        }

        public virtual void _renderRefresh(IRender render)
        {
        }

        public virtual void _draw(IRender render)
        {
        }

        public _PathPrototype()
        {
            _strokeWidth = 0;
        }

        public virtual bool _contain(IPoint p)
        {
            double strokeWidth = this.strokeWidth;

            foreach (var path in _paths())
            {
                if (_PathUtil._contain(path, p.x, p.y))
                {
                    return true;
                }

                if (strokeWidth > 0)
                {
                    if (_PathUtil._containStroke(path, strokeWidth, p.x, p.y))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool _containStroke(IPoint p)
        {
            double strokeWidth = this.strokeWidth;

            if (strokeWidth > 0)
            {
                foreach (var path in _paths())
                {
                    if (_PathUtil._containStroke(path, _ShapeUtil._getAppropriateHitestPaddingBy(strokeWidth), p.x, p.y))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public abstract IPoint _junction(IMatrix matrix, _PointAttachInfo info);
    }
}
