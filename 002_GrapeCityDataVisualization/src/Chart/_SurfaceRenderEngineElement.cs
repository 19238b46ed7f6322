/*
 * Acts as a root drawing surface with a size and an ordered list of child elements. It passes null
 * parent, clipping and transform to its base. draw first sets the engine's viewport to the surface
 * size and then calls draw on each child in list order.
 */
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    public class _SurfaceRenderEngineElement :
        _RenderEngineElement,
        ISurfaceRenderEngineElement,
        IRenderEngineElementParent
    {
        public _SurfaceRenderEngineElement(double width, double height): base(null, null, null)
        {
            // These assignments go through the setters, so a negative width or height throws
            // AssertError at construction.
            this.width = width;
            this.height = height;
            // The list reference is fixed, but callers can add or remove children through it.
            this.children = new List<IRenderEngineElement>();
        }

        double _width;
        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                if(value < 0)
                {
                    throw new AssertError(ErrorCode.InvalidValue, value);
                }
                this._width = value;
            }
        }

        double _height;
        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                if (value < 0)
                {
                    throw new AssertError(ErrorCode.InvalidValue, value);
                }
                this._height = value;
            }
        }

        List<IRenderEngineElement> _children = null;
        public List<IRenderEngineElement> children {
            get
            {
                return this._children;
            }
            private set
            {
                this._children = value;
            }
        }

        public override void draw(IRenderEngineApi renderEngine)
        {
            // A zero width or height, which the setters allow, skips drawing entirely, so neither
            // the viewport nor any child is drawn.
            if (this.width == 0 || this.height == 0)
            {
                return;
            }
            renderEngine.setRenderViewportSize(this.width, this.height);

            // Children draw in list order, each setting its own style on the same engine.
            foreach (var item in this.children)
            {
                item.draw(renderEngine);
            }
        }
    }
}
