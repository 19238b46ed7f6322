/*
 * Draws a container element: it opens a group on the engine with its class name, clipping and
 * transform, draws each child in list order, then closes the group.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GroupRenderEngineElement : _RenderEngineElement, IGroupRenderEngineElement
    {
        public _GroupRenderEngineElement(
            IRenderEngineElementParent parent,
            string className,
            IRegion clipping,
            IMatrix transform
        )
            : base(
                parent: parent,
                clipping: clipping,
                transform: transform
            )
        {
            this.className = className;
            // The list starts empty. Its setter is private, but the list itself can be changed, so
            // callers fill it through this property.
            this.children = new List<IRenderEngineElement>();
        }

        public string className
        {
            get;
            private set;
        }

        public List<IRenderEngineElement> children
        {
            get;
            private set;
        }

        public override void draw(IRenderEngineApi renderEngine)
        {
            // The start and end calls must pair up, and the children are drawn between them so
            // they fall inside the group.
            renderEngine.startRenderGroup(this.className, this.clipping, this.transform);
            foreach (var child in this.children)
            {
                child.draw(renderEngine);
            }
            renderEngine.endRenderGroup();
        }
    }
}
