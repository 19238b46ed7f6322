using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// One ring level of a sunburst layout: the visible point views to place, the centre, the
    /// angle span they share, the ring's two radii, the depth and the parent's layout value.
    /// </summary>
    public class SunburstContext
    {
        /// <summary>Start angle of the span.</summary>
        public double j;
        /// <summary>Outer radius of the ring (given after the inner one), handed to the point views as their radius.</summary>
        public double k;
        /// <summary>Inner radius of the ring (given first), handed to the point views as their inner radius.</summary>
        public double l;
        /// <summary>Point views of this level.</summary>
        public List<IHierarchicalPointView> m;
        /// <summary>Layout value of the parent, the least total the span is shared by.</summary>
        public double n;
        /// <summary>Centre x.</summary>
        public double o;
        /// <summary>Centre y.</summary>
        public double p;
        /// <summary>Depth; 0 for the first level.</summary>
        public double q;
        /// <summary>Angle span, end angle less start angle.</summary>
        public double r;

        public SunburstContext(List<IHierarchicalPointView> children, double cx, double cy, double startAngle, double endAngle, double innerRadius, double radius, double depth, double value)
        {
            m = children;
            o = cx;
            p = cy;
            j = startAngle;
            r = endAngle - startAngle;
            k = radius;
            l = innerRadius;
            q = depth;
            n = value;
        }
    }
}
