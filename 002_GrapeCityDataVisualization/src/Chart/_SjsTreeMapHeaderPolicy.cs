/*
 * Holds a tree map header visibility flag that is fixed at construction; _getHeaderVisible returns
 * it unchanged on every call.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
#nullable enable
namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsTreeMapHeaderPolicy :  ITreeMapHeaderPolicy
    {
        private readonly bool _showHeader;
        public _SjsTreeMapHeaderPolicy(bool showHeader)
        {
            _showHeader = showHeader;
        }

        public bool _getHeaderVisible()
        {
            return _showHeader;
        }
    }
}
