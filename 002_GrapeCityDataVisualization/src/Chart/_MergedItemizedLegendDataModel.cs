/*
 * Base for a legend model formed by merging two legend data models. It holds a typed item list and
 * a map from data values to point views, and both start empty in the constructor.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedItemizedLegendDataModel<T> : _MergedLegendDataModel, IDataPointItemizedLegendDataModel, IItemizedLegendDataModel, ILegendDataModel, IQueryInterface where T: class, ILegendItemDataModel
    {

        public List<T> __items
        {
            get;
            set;
        }

        public _Map<DataValueType, List<IPointView>> _dataPointKeysMap
        {
            get;
            private set;
        }

        public _MergedItemizedLegendDataModel(ILegendDataModel a, ILegendDataModel b) : base(a, b)
        {
            this.__items = new List<T>();
            this._dataPointKeysMap = new _Map<DataValueType, List<IPointView>>();
        }

        /// <summary>
        /// Returns the typed items through asArray as a list of the ILegendItemDataModel interface
        /// type.
        /// </summary>
        public List<ILegendItemDataModel> _items()
        {
            return this.__items.asArray<ILegendItemDataModel>();
        }

    }
}
