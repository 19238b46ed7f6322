/*
 * Detail value pairing a key with its single-field detail encoding definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDetailValue
    {
        ISingleFieldDetailEncodingDefinition _definition();
        DataValueType _key();
    }
}
