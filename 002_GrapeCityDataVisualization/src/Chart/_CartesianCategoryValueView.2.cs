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
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Cartesian.DataModel;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Styles.Painters;
using GrapeCity.DataVisualization.Chart.Cartesian.Views;
using GrapeCity.DataVisualization.Chart.Web.Plugins;
using GrapeCity.DataVisualization.Chart.Plot;
using GrapeCity.DataVisualization.Chart.lib;
using GrapeCity.DataVisualization.TypeScript.lib;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Cartesian.Models.image;
using GrapeCity.DataVisualization.Infrastructure.collections;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _CartesianCategoryValueView : _CategoryValueView
    {
        public _CartesianCategoryValueView(DataValueType dimension, IAxisView axisView, List<IPointView> pointViews, _RectangleShape region, double scaleValue) : base(dimension, axisView, pointViews, region, scaleValue)
        {

        }

        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            var r = this._region as _RectangleShape;
            switch (option.type)
            {
                case TrackerType.area:
                    var targetRect = DrawingFactory.buildRectangle(r.leftTop.x, r.leftTop.y, r.size.width, r.size.height);
                    var size = DrawingFactory.buildSize(targetRect.width, targetRect.height);
                    var from = DrawingFactory.buildPoint(targetRect.left, targetRect.top);
                    return new _CartesianTrackArea(option, from, size, targetRect);
            }

            return null!;
        }
    }
}
