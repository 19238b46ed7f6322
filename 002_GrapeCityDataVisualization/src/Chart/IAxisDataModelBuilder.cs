/*
 * Declares a builder that makes an IAxisDataModel from aggregate content encoding definitions, an
 * optional ValueScaleType and a plugin option.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDataModelBuilder : IQueryInterface
    {
        /// <summary>
        /// valueScaleType is nullable, so a build may proceed with no scale type given.
        /// </summary>
        IAxisDataModel build(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, ValueScaleType? valueScaleType, IConfigPluginOption pluginOption);
    }
}
