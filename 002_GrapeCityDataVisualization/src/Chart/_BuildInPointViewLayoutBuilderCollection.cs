/*
 * Provides the default, lazily created set of data point view layout builders: one for rectangular
 * bars and one for donut-shaped bars, registered under the "BoundDataPoint" type.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPointViewLayoutBuilderCollection
        : _BuildInViewLayoutBuilderCollection
    {
        #region constructor
        public _BuildInPointViewLayoutBuilderCollection(List<IViewLayoutBuilder> objects, string type)
            : base(objects, type)
        {
        }
        #endregion

        #region default instance
        private static _BuildInPointViewLayoutBuilderCollection s_pointLayoutBuilders;
        /// <summary>
        /// Synchronized on the type, so concurrent first calls share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPointViewLayoutBuilderCollection _defaultBuildInPointViewLayoutBuilders()
        {
            if (_BuildInPointViewLayoutBuilderCollection.s_pointLayoutBuilders == null)
            {
                // The rectangle builder is listed before the donut builder. Each builder's
                // buildViewLayout returns itself or null, depending on the plot view it is given.
                _BuildInPointViewLayoutBuilderCollection.s_pointLayoutBuilders = new _BuildInPointViewLayoutBuilderCollection(
                    new List<IViewLayoutBuilder>
                    {
                       new _DefaultBarRectangleDataPointViewLayout(),
                       new _DefaultBarDonutDataPointViewLayout()
                    },
                    "BoundDataPoint"
                    );
            }
            return s_pointLayoutBuilders;
        }
        #endregion
    }
}
