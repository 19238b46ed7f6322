/*
 * Makes axes that share a plot area and have the configured axis type take in each other's
 * dimensions, so that their scales come out alike. apply reads the plugin arguments and turns
 * generic arguments into the typed form, keeping strict mode when it is present. If the configured
 * type matches this view's axis type, every dimension from each other shared axis that exposes a
 * data model is applied to this view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 笛卡尔坐标系当轴样式相同时的特殊处理，以让它们尽量产生相同的刻度
    /// </summary>
    public class CartesianAxesCommonScalePlugin : IAxisAddtionalPolicy
    {
        public static readonly CartesianAxesCommonScalePlugin _defaultPlugin = new CartesianAxesCommonScalePlugin();

        public CartesianAxesCommonScalePlugin()
        {
            name = "scale";
            type = "cartesian-axes";
            priority = 1;
        }

        #region IPlugin
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        #endregion

        #region IAxisAddtionalPolicy
        public void apply(IAxisView axisView, List<IAxisView> sharedAxisViews, IConfigPluginOption pluginOption)
        {
            if (pluginOption != null && pluginOption.arguments != null)
            {
                // Strict mode stays null unless the arguments implement IOptionStrictMode.
                bool? strictMode = !(pluginOption.arguments is IOptionStrictMode) ? (bool?)null : ((IOptionStrictMode)pluginOption.arguments)._strictMode;
                // Arguments that are not already typed are rebuilt from their raw option together
                // with the strict mode found above.
                IAxesCommonScaleArgumentsOption arguments = pluginOption.arguments is IAxesCommonScaleArgumentsOption ? (IAxesCommonScaleArgumentsOption)pluginOption.arguments : new _AxesCommonScaleArgumentsOption(pluginOption.arguments.option(), strictMode);
                if (arguments.type == axisView.axisType)
                {
                    foreach (var item in sharedAxisViews)
                    {
                        // The view itself is skipped, so it never reapplies its own dimensions,
                        // and so are shared views without an axis data model.
                        if (item != axisView && item is IWithAxisDataModel)
                        {
                            foreach (var dimension in (item as IWithAxisDataModel)._getAxisDataModel()._getDimensions())
                            {
                                axisView._applyDimension(dimension);
                            }
                        }
                    }
                }
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlugin")
            {
                return this;
            }
            // Only "IPlugin" is recognised; every other name gives null.
            return null;
        }
        #endregion
    }
}
