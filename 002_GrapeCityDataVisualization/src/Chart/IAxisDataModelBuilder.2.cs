/*
 * Declares a queryable builder that produces an axis data model from aggregate content encoding
 * definitions, a value scale type that may be null, and one plugin option.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDataModelBuilder : IQueryInterface
    {
        IAxisDataModel build(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, ValueScaleType? valueScaleType, IConfigPluginOption pluginOption);
    }
}
