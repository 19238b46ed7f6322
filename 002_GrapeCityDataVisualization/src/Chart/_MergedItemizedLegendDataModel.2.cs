/*
 * Merged form of two legend data models that keeps typed legend items and a map from data values
 * to the point views they belong to. Both start empty.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedItemizedLegendDataModel<T> : _MergedLegendDataModel, IDataPointItemizedLegendDataModel where T : ILegendItemDataModel
    {
        public _MergedItemizedLegendDataModel(ILegendDataModel a, ILegendDataModel b)
            : base(a, b)
        {
            this.__items = new List<T>();
            this._dataPointKeysMap = new _Map<GrapeCity.DataVisualization.Options.DataValueType, List<IPointView>>();
        }

        public List<T> __items
        {
            get;
            set;
        }

        public List<ILegendItemDataModel> _items()
        {
            // Returns the typed items as a list of ILegendItemDataModel.
            return this.__items.asArray<ILegendItemDataModel>();
        }

        /// <summary>
        /// Only this class can replace the map; callers add to the instance created in the
        /// constructor.
        /// </summary>
        public _Map<GrapeCity.DataVisualization.Options.DataValueType, List<IPointView>> _dataPointKeysMap
        {
            get;
            private set;
        }
    }



}
