/*
 * Named dimension with its definition and a list of dimension values that can be added to or
 * removed from.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimension
    {
        string _name { get; }
        IDimensionDefinition _getDefinition();
        List<IDimensionValue> _dimensionValues();
        void _addValue(IDimensionValue value);
        bool _removeValue(IDimensionValue value);
    }
}
