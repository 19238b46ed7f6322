/*
 * Resolves tokens for one hierarchical point view and falls back to a wrapped token proxy. A token
 * is first matched to one of the aggregate content encoding definitions. When it matches, the
 * value is computed for the point, unless its data field names a hierarchy level at or below the
 * point's depth. Any token left unresolved goes to the inner proxy, along with the index.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    #region _HierarchicalPointViewTokenProxy
    public class _HierarchicalPointViewTokenProxy : ITokenProxy, IQueryInterface
    {
        readonly IHierarchicalPointView _pointView;
        readonly IStringFormatting _stringFormatting;
        readonly List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;
        readonly ITokenProxy _tokenProxy;
        public _HierarchicalPointViewTokenProxy(IHierarchicalPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, ITokenProxy tokenProxy)
        {
            _pointView = pointView;
            _tokenProxy = tokenProxy;
            _stringFormatting = stringFormatting;
            _contentEncodingDefinitions = contentEncodingDefinitions;
        }
        #region ITokenProxy
        /// <summary>
        /// The index is used only by the inner proxy. Any token this proxy does not resolve,
        /// including one it deliberately blanks, is passed on to _tokenProxy.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            var tokenValue = _getTokenValue(token, _contentEncodingDefinitions, path);
            if (tokenValue != null)
            {
                return tokenValue;
            }
            return _tokenProxy.getTokenValue(token, path, index);
        }
        #endregion
        #region IQueryInterface
        /// <summary>
        /// Only the exact name "ITokenProxy" is recognized.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ITokenProxy")
            {
                return this;
            }
            return null;
        }
        #endregion
        #region private
        IValue _getTokenValue(string token, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, string path)
        {
            var contentDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, contentEncodingDefinitions);
            if (contentDefinition != null)
            {
                return _getHierarchicalPointTokenValue(contentDefinition, path);
            }
            return null;
        }
        /// <summary>
        /// If the content field is one of the hierarchy's detail fields, it yields a value only
        /// when its position is below the point's depth. For example, with detail fields [Region,
        /// City] and a point at depth 1, Region at index 0 gives a value and City at index 1 gives
        /// null. Fields that are not in the list, or a missing detail definition, fall through to
        /// normal aggregation.
        /// </summary>
        IValue _getHierarchicalPointTokenValue(IAggregateContentEncodingDefinition def, string path)
        {
            var details = _pointView._getHierarchicalPlotView()._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
            if (details != null)
            {
                var dataFieldDefinitions = details._dataFieldDefinitions;
                if (dataFieldDefinitions != null && dataFieldDefinitions.Count > 0)
                {
                    double index = _pointView._depth();
                    for (var i = 0; i < dataFieldDefinitions.Count; i++)
                    {
                        if (dataFieldDefinitions[i]._getDataField().equalsWith(def._getFieldDefinition()._getDataField()))
                        {
                            if (i < index)
                            {
                                return _PointViewTokenProxyUtility._getAggregateTokenValue(_pointView, def, _stringFormatting, path);
                            }
                            return null;
                        }
                    }
                }
            }
            // This line is reached when there are no detail definitions, when the list is empty,
            // or when no entry matches the content field.
            return _PointViewTokenProxyUtility._getAggregateTokenValue(_pointView, def, _stringFormatting, path);
        }
        #endregion
    }
    #endregion
}
