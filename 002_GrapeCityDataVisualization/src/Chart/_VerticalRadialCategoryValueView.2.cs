using System;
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
using Math = GrapeCity.DataVisualization.TypeScript.Math;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _VerticalRadialCategoryValueView : _RadialCategoryValueView
    {
        public _VerticalRadialCategoryValueView(DataValueType dimension, IAxisView axisView, List<IPointView> pointViews, _DonutShape region, double scaleValue) : base(dimension, axisView, pointViews, region, scaleValue)
        {
        }

        protected override ITracker _getTrackerWithOption(ITrackerOption option)
        {
            var region = this._region as _DonutShape;

            switch (option.type)
            {
                case TrackerType.area:
                    var targetRegion = this._region.clone() as _DonutShape;
                    return new _RadialTrackArea(option, targetRegion, region);
                case TrackerType.line:
                    var from = this.findPoint(region.innerRadius);
                    var to = this.findPoint(region.radius);
                    return new _TrackStraightLine(option, from, to, region);
            }

            return null;
        }

        IPoint findPoint(double radius)
        {
            var region = this._region as _DonutShape;
            var radian = this._scaleValue - Math.PI / 8 * 3;
            var x = region.center.x + Math.sin(radian) * radius;
            var y = region.center.y - Math.cos(radian) * radius;
            return DrawingFactory.buildPoint(x, y);
        }
    }
}
