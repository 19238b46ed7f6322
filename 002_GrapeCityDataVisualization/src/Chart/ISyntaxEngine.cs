/*
 * Generic evaluator that computes a value from a syntax expression against a queryable proxy,
 * given plugin options and a plugin collection.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISyntaxEngine<TSyntax, TProxy, TValue>
        where TSyntax : class, ISyntaxExpression
        where TProxy : class, IQueryInterface
    {
        TValue evaluate(TSyntax syntaxExpression, TProxy proxy, List<IConfigPluginOption> pluginOptions,PluginCollection pluginCollection);
    }
}
