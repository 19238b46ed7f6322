/*
 * Tooltip content made of a list of styled text contents.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITooltipContent
    {
        List<ITextContent> _getTextContents();
    }
}
