/*
 * Looks up an animation-frame provider for a chart view, and always hands back null instead of a
 * provider object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
}

internal class RequestAnimationFrameProvider
{
    public static GrapeCity.DataVisualization.Chart.IRequestAnimationFrame GetRequestAnimationFrame(GrapeCity.DataVisualization.Chart.IDvView dvView)
    {
        // The view argument is never read, so every call returns null, including one with a null
        // view.
        return null;
    }
}
