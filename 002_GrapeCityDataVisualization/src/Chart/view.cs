/*
 * Declares a callback that draws a group's content onto a render.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate void CallbackGroupContentDraw(IRender render);
}
