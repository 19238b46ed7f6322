/*
 * Declares a disposable tooltip definition that renders tooltip content as HTML and opens or
 * closes a tooltip with a callback, plus a queryable builder that creates it from one plugin
 * option.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITooltipDefinition : IDisposable
    {
        string _toHtml(ITooltipContent tooltipContent);
        void open(IPoint location, ITooltipContent content, tooltipCallback callback);
        void close(tooltipCallback callback);
    }

    public interface ITooltipDefinitionBuilder : IQueryInterface
    {
        ITooltipDefinition _buildTooltipDefinition(IConfigPluginOption pluginOption);
    }
}
