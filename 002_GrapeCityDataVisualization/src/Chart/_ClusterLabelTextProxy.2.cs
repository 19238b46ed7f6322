/*
 * Supplies the values a label text template needs for one stack cluster. It provides the default
 * number format, the value for the empty token (the cluster's summed value) and identifier lookups
 * on the cluster view. queryInterface hands out this same object for the token, text proxy and
 * identifier roles.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ClusterLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly IStackClusterView _clusterView;

        private readonly IStringFormatting _stringFormatting;

        public _ClusterLabelTextProxy(IStackClusterView clusterView, IStringFormatting stringFormatting)
        {
            _clusterView = clusterView;
            // Without a supplied formatter, it builds one from the built-in format builders and
            // the plot definition's plugin collection.
            _stringFormatting = stringFormatting == null ? _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, clusterView._plotView()._getDefinition()._pluginCollection) : stringFormatting;
        }

        /// <summary>
        /// The format set on the plot's data label options wins when its value is non-null.
        /// Otherwise it falls back to the formatter's default for numbers.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            var format = _clusterView._plotView()._getDataLabelOptionForPointView().format;

            if (format != null)
            {
                if (format.value != null)
                {
                    return format.value;
                }
            }

            return _stringFormatting.defaultFormat(DataType.Number, true);
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }

        /// <summary>
        /// Only the empty token yields a value: the cluster's sum, cast to DataValueType and
        /// wrapped with this proxy's formatter. Any other token gives null.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }
            if (token == @"")
            {
                return new _DataValueInfo((DataValueType)_clusterView._sum(), _stringFormatting);
            }
            return null;
        }

        /// <summary>
        /// The empty identifier returns the cluster view itself. An identifier such as
        /// "pointView.foo" binds "foo" against the cluster view. The identifier "pointView." alone
        /// fails the length test and gives null.
        /// </summary>
        public object getIdentifierValue(string identifier)
        {
            if (identifier == "")
            {
                return _clusterView;
            }
            if (identifier.Length > 10 && identifier.Substring(0, 10) == "pointView.")
            {
                IStackClusterView clusterView = _clusterView;
                if (clusterView != null)
                {
                    return new _AnyValueBinding(identifier.Substring(10))._getValue(clusterView);
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // The double negations mean this returns this object when the name equals "token",
            // "textProxy" or "identifier", and null for any other name.
            if (!(name != "token") || !(name != "textProxy") || !(name != "identifier"))
            {
                return this;
            }
            return null;
        }
    }
}
