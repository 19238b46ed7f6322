/*
 * Base for shapes described by paths. Subclasses supply the paths, the bounding box and the
 * junction point. Hit testing runs over those paths using the stored stroke width. Refresh, render
 * refresh and draw do nothing here unless overridden.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Shapes;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PathPrototype : IShapePrototype
    {
        public double strokeWidth
        {
            get => _swidth;
            set
            {
                // NaN and zero are both stored as 0, which turns off the stroke checks below.
                // Negative values are kept, but the checks that need a width above 0 then skip
                // them.
                if (value != 0 && !Functions.isNaN(value))
                {
                    _swidth = value;
                }
                else
                {
                    _swidth = 0;
                }
            }
        }

        private double _swidth;

        public _PathPrototype()
        {
            _swidth = 0;
        }

        public abstract IRectangle _box();

        public abstract IPoint _junction(IMatrix matrix, _PointAttachInfo info);

        protected abstract List<IPath> _paths();

        public virtual void _refresh(IRender render)
        {
        }

        public virtual void _renderRefresh(IRender render)
        {         
        }

        /// <summary>
        /// draw the graphic item, this interface is provided for gauge to overide!
        /// </summary>
        public virtual void _draw(IRender render)
        {
        }

        public virtual bool _contain(IPoint p)
        {
            var strokeWidth = this.strokeWidth;
            // Each path is tested for its fill first and then for its stroke, and the first hit
            // returns true.
            foreach (var _p in _paths())
            {
                if (_PathUtil._contain(_p, p.x, p.y))    //检测是否在面内
                {
                    return true;
                }
                else if (strokeWidth > 0)
                {
                    if (_PathUtil._containStroke(_p, strokeWidth, p.x, p.y))//检测是否在笔画上
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool _containStroke(IPoint p)
        {
            var strokeWidth = this.strokeWidth;
            if (strokeWidth > 0)
            {
                foreach (var _p in _paths())
                {
                    // Unlike _contain, the stroke test uses a padding derived from the width
                    // rather than the raw width itself.
                    if (_PathUtil._containStroke(_p, _ShapeUtil._getAppropriateHitestPaddingBy(strokeWidth), p.x, p.y))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
