/*
 * Builds tooltip HTML for one data point by asking its point view for tooltip content and
 * converting each text entry, and passes interface queries on to that same point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataPointTooltipInfo : ITooltipInfo
    {
        public string html()
        {
            ITooltipContent tooltipContent = this._pointView._tooltipContent();
            // Returns null when the point view has no tooltip content, and an empty string when
            // the content has no text entries. Only the text of each entry is converted; its style
            // is not used here.
            if (tooltipContent != null)
            {
                string html = "";
                foreach (var textContent in tooltipContent._getTextContents())
                {
                    html += _ContentHtmlBuilder._toHtml(textContent.text);
                }
                return html;
            }
            return null;
        }

        readonly IPointView _pointView;

        public _DataPointTooltipInfo(IPointView pointView)
        {
            this._pointView = pointView;
        }

        public IQueryInterface queryInterface(string name)
        {
            return this._pointView.queryInterface(name);
        }
    }
}
