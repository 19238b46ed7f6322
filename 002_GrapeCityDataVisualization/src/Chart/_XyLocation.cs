using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Cartesian.DataModel;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Cartesian.Views;


namespace GrapeCity.DataVisualization.Chart
{
    public class _XyLocation: IXyLocation
    {
        readonly double? _x;
        readonly double? _y;

        public _XyLocation(double? x, double? y)
        {
            this._x = x;
            this._y = y;
        }

        public double? _getX()
        {
            return this._x;
        }

        public double? _getY()
        {
            return this._y;
        } 
    }
}
