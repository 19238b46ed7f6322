/*
 * Supplies values and formatting to the data label text template of a stacked cluster. The
 * template engine resolves tokens and identifiers through it. The token Cluster.Sum yields the
 * cluster sum wrapped with the formatter, ThisCluster yields the cluster view itself, and other
 * identifiers starting with Cluster are bound against the cluster view. The formatter is either
 * given or built from the plot's plugin collection, and it also supplies the default number
 * format.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System;

    public class _ClusterLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly IStackClusterView _clusterView;
        private readonly IStringFormatting _stringFormatting;

        public _ClusterLabelTextProxy(IStackClusterView clusterView, IStringFormatting stringFormatting)
        {
            this._clusterView = clusterView;
            // When no formatting is given, this falls back to the built-in string format builders,
            // using the plot definition's plugin collection.
            this._stringFormatting = stringFormatting != null ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, clusterView._plotView()._getPlotDefinition()._pluginCollection);
        }

        /// <summary>
        /// Prefers the data label format option's value. When the option or its value is null, it
        /// uses the formatter's default format for numbers.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            var option = this._clusterView._plotView()._getDataLabelOptionForPointView().format;
            if(option != null)
            {
                if (option.value != null)
                {
                    return option.value;
                }
            }

            return this._stringFormatting.defaultFormat(DataType.Number, false);
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token != null)
            {
                var isClusterSum = token == "Cluster.Sum";
                if (isClusterSum)
                {
                    return new _DataValueInfo(this._clusterView._sum(), _stringFormatting);
                }
            }

            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            var isThisCluster = identifier == "ThisCluster";
            if (isThisCluster)
            {
                return this._clusterView;
            }

            // Only names longer than Cluster qualify, so a plain Cluster returns null. For
            // Cluster.Total, the remainder .Total becomes the binding path evaluated on the
            // cluster view.
            if (identifier.Length > "Cluster".Length)
            {
                var isClusterPath = identifier.substring(0, "Cluster".Length) == "Cluster";
                if (isClusterPath)
                {
                    var hasClusterView = this._clusterView != null;
                    if (hasClusterView)
                    {
                        _AnyValueBinding binding = new _AnyValueBinding(identifier.substring("Cluster".Length));
                        return binding._getValue(this._clusterView);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Answers with itself for the three string formatting interface names and with null for
        /// any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            var isStringFormat = name == "String.Format";
            if (isStringFormat || name == "String.Qualitative" || name == "String.ThousandSeparator")
            {
                return this;
            }

            return null;
        }
    }
}
