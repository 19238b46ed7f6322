/*
 * Declares the contract for one piece of a text template: the parsed expression it holds, an
 * optional format, and evaluation of that piece to a string.
 */
using System;
using System.Collections.Generic;
 
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITemplateSegment
    {
        ISyntaxExpression syntaxExpression { get; }
        string format { get; }
        string evaluate(ITemplateProxy proxy, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }
}
