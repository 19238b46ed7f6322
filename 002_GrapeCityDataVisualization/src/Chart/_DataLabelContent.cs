using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Web;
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
            get { return this._lines != null ? this._lines.join("") : null; }
        }
    }
}
