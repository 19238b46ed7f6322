/*
 * Resolves template tokens for a hierarchical point view, answering aggregate tokens itself and
 * passing every other token to the wrapped token proxy. An aggregate token is matched to a content
 * encoding definition. If that definition's field is also one of the hierarchy's detail fields, a
 * value is given only when the point view's depth reaches past that field's position.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalPointViewTokenProxy : ITokenProxy, IQueryInterface
    {
        IHierarchicalPointView _pointView;
        IStringFormatting _stringFormatting;
        List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;
        ITokenProxy _tokenProxy;
        public _HierarchicalPointViewTokenProxy(IHierarchicalPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, ITokenProxy tokenProxy)
        {
            this._pointView = pointView;
            this._stringFormatting = stringFormatting;
            this._contentEncodingDefinitions = contentEncodingDefinitions;
            this._tokenProxy = tokenProxy;
        }

        /// <summary>
        /// A null from the aggregate lookup means the token is not handled here, so index reaches
        /// only the fallback proxy. A token that matches an aggregate definition but is suppressed
        /// by depth also falls through to _tokenProxy.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            var value = _getAggregateTokenValue(token, _contentEncodingDefinitions, path);
            if (value != null)
            {
                return value;
            }
            return _tokenProxy.getTokenValue(token, path, index);
        }

        IValue _getAggregateTokenValue(string token, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, string path)
        {
            var contentEncodingDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, contentEncodingDefinitions);
            if (contentEncodingDefinition != null)
            {
                return _getAggregateTokenValue(contentEncodingDefinition, path);
            }
            return null;
        }
        /// <summary>
        /// With detail fields [Region, Country] and a point at depth 1, a Region token (i = 0)
        /// yields the aggregate, while a Country token (i = 1) returns null. A field outside the
        /// hierarchy, an empty field list or a missing detail encoding always yields the aggregate.
        /// </summary>
        IValue _getAggregateTokenValue(IAggregateContentEncodingDefinition contentEncodingDefinition, string path)
        {
            var encodingsDefinition = _pointView._getHierarchicalPlotView()._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition();
            var hierarchicalFieldsDetailEncodingDefinition = encodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition();
            if (hierarchicalFieldsDetailEncodingDefinition != null)
            {
                var hierarchicalFieldDefinitions = hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions;
                if (hierarchicalFieldDefinitions != null &&
                    hierarchicalFieldDefinitions.Count > 0)
                {
                    var _depth = _pointView._depth();
                    var cnt = hierarchicalFieldDefinitions.Count;
                    for (var i = 0; i < cnt; i++)
                    {
                        // Only the first detail position whose data field equalsWith the token's
                        // field decides the outcome; the loop returns at that point either way.
                        if (hierarchicalFieldDefinitions[i]._getDataField().equalsWith(contentEncodingDefinition._getFieldDefinition()._getDataField()))
                        {
                            if (i < _depth)
                            {
                                return _PointViewTokenProxyUtility._getAggregateTokenValue(this._pointView, contentEncodingDefinition, this._stringFormatting, path);
                            }
                            return null;
                        }
                    }
                }
            }
            return _PointViewTokenProxyUtility._getAggregateTokenValue(this._pointView, contentEncodingDefinition, this._stringFormatting, path);
        }
        /// <summary>
        /// Answers only to the hierarchical point view token proxy name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _HierarchicalPlotUtility.hierarchicalPointViewTokenProxy)
            {
                return this;
            }
            return null;
        }
    }
}
