/*
 * Shared base for radial category value views that narrows the region to a _DonutShape. It adds no
 * tracker, so its subclasses provide them.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialCategoryValueView : _CategoryValueView
    {
        public _RadialCategoryValueView(DataValueType dimension, IAxisView axisView, List<IPointView> pointModels, _DonutShape region, double scaleValue) : base(dimension, axisView, pointModels, region, scaleValue)
        {

        }
    }
}
