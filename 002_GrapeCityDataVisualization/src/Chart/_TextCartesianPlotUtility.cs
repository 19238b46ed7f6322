using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para xml:lang="en">Defines the usage about _TextCartesianPlotDefinition and _TextPolarPlotDefinition</para>
    /// <para xml:lang="zh">定义 _TextCartesianPlotDefinition 和 _TextPolarPlotDefinition 的相关用法</para>
    /// 
    /// </summary>
    public class _TextCartesianPlotUtility
    {
        private static IPlugin _plotPlugin = null;

        /// <summary>
        /// <para xml:lang="en">
        /// Builds an <see cref="IPlugin"/> of <see cref="_TextCartesianPlotDefinition{TOwner}"/>.
        /// </para>
        /// <para xml:lang="zh">
        /// 构建<see cref="_TextCartesianPlotDefinition{TOwner}"/>的<see cref="IPlugin"/>。
        /// </para>
        /// <returns>
        /// <para xml:lang="en">The <see cref="IPlugin"/> of <see cref="_TextCartesianPlotDefinition{TOwner}"/>.</para>
        /// <para xml:lang="zh"><see cref="_TextCartesianPlotDefinition{TOwner}"/>的<see cref="IPlugin"/>。</para>
        /// </returns>
        /// 
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            switch (_plotPlugin)
            {
                case null:
                    _plotPlugin = new _TextCartesianPlotPlugin();
                    break;
            }
            return _plotPlugin;
        }

        /// <summary>
        /// <para xml:lang="en">
        /// Whether the <see cref="IPlotDefinition"/> is <see cref="_TextCartesianPlotDefinition{TOwner}"/>
        /// </para>
        /// <para xml:lang="zh">
        /// <see cref="IPlotDefinition"/>是否为 <see cref="_TextCartesianPlotDefinition{TOwner}"/>
        /// </para>
        /// 
        /// </summary>
        /// <param name="plotDefinition">
        /// <para xml:lang="en">The <see cref="IPlotDefinition"/></para>
        /// <para xml:lang="zh">The <see cref="IPlotDefinition"/></para>
        /// </param>
        public static bool _isTextCartesianPlotDefinition(IPlotDefinition plotDefinition)
        {
            switch (plotDefinition)
            {
                case ICartesianPlotDefinition pd:
                    return plotDefinition._plotOption.type == "Text";
                default:
                    return false;
            }
        }
    }
}
