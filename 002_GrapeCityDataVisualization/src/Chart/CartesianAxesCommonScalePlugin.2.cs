/*
 * Makes one axis take in the data dimensions of other axes it is shared with, so they all end up
 * on a common scale; it is registered as plugin "commonScale" of type "addtional". apply first
 * reads the plugin arguments, wrapping raw options in _AxesCommonScaleArgumentsOption when they
 * are not already typed. It acts only when the argument type matches this axis's type. Then, for
 * every other shared axis view that exposes a data model, it feeds each of that view's dimensions
 * into this axis through _applyDimension.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class CartesianAxesCommonScalePlugin : IAxisAddtionalPolicy, IQueryInterface, IPlugin
    {
        #region IPlugin
        public static readonly CartesianAxesCommonScalePlugin _defaultPlugin = new CartesianAxesCommonScalePlugin();

        public CartesianAxesCommonScalePlugin()
        {
            name = "commonScale";
            type = "addtional";
            priority = 1;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }


        public void apply(IAxisView axisView, List<IAxisView> sharedAxisViews, IConfigPluginOption pluginOption)
        {
            if (pluginOption == null)
            {
                return;
            }

            if (pluginOption.arguments == null)
            {
                return;
            }

            // Strict mode is null unless the arguments implement IOptionStrictMode; the value is
            // passed on to the wrapper built below.
            var optionStrictMode = pluginOption.arguments as IOptionStrictMode;

            bool? strictMode = optionStrictMode?._strictMode;

            IAxesCommonScaleArgumentsOption argumentsOption;

            if (pluginOption.arguments is IAxesCommonScaleArgumentsOption)
            {
                argumentsOption = pluginOption.arguments as IAxesCommonScaleArgumentsOption;
            }
            else
            {
                var argumentsOptionImpl = new _AxesCommonScaleArgumentsOption(pluginOption.arguments.option(), strictMode);
                argumentsOption = argumentsOptionImpl;
            }

            // An argument type that differs from the axis type leaves the axis unchanged.
            if (argumentsOption.type != axisView.axisType)
            {
                return;
            }

            foreach (var sharedAxisView in sharedAxisViews)
            {
                // The axis itself is skipped, so its own dimensions are not applied to it again.
                if (sharedAxisView == axisView)
                {
                    continue;
                }

                // Views without an axis data model have no dimensions to contribute.
                if (!(sharedAxisView is IWithAxisDataModel))
                {
                    continue;
                }

                var dimensions = (sharedAxisView as IWithAxisDataModel)._getAxisDataModel()._getDimensions();

                for (int i = 0; i < dimensions.Count; i++)
                {
                    var dimension = dimensions[i];
                    axisView._applyDimension(dimension);
                }
            }
        }

        /// <summary>
        /// Only the plugin names resolve. Any other name gives null, with no base fallback.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "pluginName" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
        #endregion
    }
}
