/*
 * Data label text for one point view, kept as separate lines and exposed through text.
 */
using GrapeCity.DataVisualization.String;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelContent: IDataLabelContent
    {
        readonly List<string> _lines;
        readonly IPointView _pointView;

        public _DataLabelContent(List<string> lines, IPointView point)
        {
            this._lines = lines;
            this._pointView = point;
        }

        public IPointView _point()
        {
            return this._pointView;
        }

        public string text
        {
            // Lines are joined with no separator, so ["12", "%"] gives "12%"; a null list gives
            // null text.
            get { return this._lines != null ? this._lines.join("") : null; }
        }
    }
}
