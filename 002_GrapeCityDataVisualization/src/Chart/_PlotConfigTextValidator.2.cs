/*
 * Makes sure a list of plot text options holds at least one entry that applies by default. A
 * non-null entry counts when its scope is null, "default" or "trendline". If no entry counts, a
 * new _PlotConfigTextOption is appended to the same list, which is changed in place and returned.
 * A null list stays null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _PlotConfigTextValidator : _BaseValidator<List<IPlotConfigTextOption>>
    {
        public _PlotConfigTextValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override List<IPlotConfigTextOption> validate(List<IPlotConfigTextOption> texts, string propName, object instance)
        {
            if (texts == null)
            {
                texts = null;
            }
            else
            {
                bool noBlankScope = false;

                foreach (var text in texts)
                {
                    if (text != null)
                    {
                        if (text.scope != null)
                        {
                            // Entries with any other scope are passed over; the first entry that
                            // counts ends the scan.
                            if (text.scope != "default" && text.scope != "trendline")
                            {
                                continue;
                            }
                        }
                        noBlankScope = true;
                        break;
                    }
                }

                if (!noBlankScope)
                {
                    // An empty list, or one holding only nulls, also gets this new entry.
                    texts.push(new _PlotConfigTextOption());
                }
            }

            return texts;
        }
    }
}
