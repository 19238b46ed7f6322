/*
 * Holds the list of legend item models that itemized legends share, created empty along with the
 * model.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{ 
    public abstract class _BaseItemizedLegendDataModel<TDefinition> : _BaseSingleLegendDataModel<TDefinition>, IItemizedLegendDataModel where TDefinition: class, ILegendDefinition
    {
        public List<ILegendItemDataModel> __items { get; set; }

        public _BaseItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            this.__items = new List<ILegendItemDataModel>();
        }

        /// <summary>
        /// Returns the same list instance, not a copy, so callers that add items change the model
        /// itself.
        /// </summary>
        public List<ILegendItemDataModel> _items() => this.__items;
    }

}
