/*
 * Declares callbacks for axis scale changes and for drawing a group with its own render and
 * context, and an equatable cache of an animated view's visibility that can be assigned from
 * another cache.
 */
using System;
using System.Collections.Generic;
using TDate = GrapeCity.DataVisualization.TypeScript.Date;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate void AxisScaleChangeCallback(IAxisScale scale);

    public delegate void GroupGraphicsShapeDrawGroupCallback(IRender groupRender, IRenderContext groupContext);

    public interface IAnimationViewCache : IEquatable<IAnimationViewCache>
    {
        bool _isVisible { get; }

        void _assign(IAnimationViewCache cache);
    }
}
