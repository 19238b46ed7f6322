using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provide the default plugin, which is used to build SankeyRadial plot definition object. 
    /// </summary>
    public class _SankeyRadialPlotPlugin :IPlotDefinitionBuilder
    {
        /// <summary>
        /// an object that contains default plugin information.
        /// </summary>
        public static readonly _SankeyRadialPlotPlugin _defaultPlugin=new _SankeyRadialPlotPlugin();

        /// <summary>
        /// Initialize a new instance of the plugin object.
        /// </summary>
        public _SankeyRadialPlotPlugin()
        {
            name = dt.j("",58927);
            type = dt.j("",57542);
            priority = ds.d(0);
        }

        string _name;
        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        public string name
        {
            get => _name;
            private set => _name = value;
        }

        string _type;
        /// <summary>
        /// Gets the plugin type.
        /// </summary>
        public string type
        {
            get => _type;
            private set => _type = value;
        }

        double _priority;
        /// <summary>
        /// Gets the plugin priority.
        /// </summary>
        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Gets the object that implements the interface with the specified name.
        /// </summary>
        /// <param name="name">interface name.</param>
        /// <returns>this object if the interface is supported; otherwise null.</returns>
        public IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("",59750) || name == dt.j("",60340))
            {
                return this;
            }
            return null;
        }

        #region IPlotDefinitionBuilder

        /// <summary>
        /// Builds plot definition object by plot type.
        /// </summary>
        /// <param name="layoutDefinition">plot list layout definition.</param>
        /// <param name="option">plot options.</param>
        /// <param name="context">plot definition build context.</param>
        /// <returns>plot definition object.</returns>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if(option.type==dt.j("",60578))
            {
                if(option.config!=null&&(int)option.config.axisMode==ds.a(1))
                {
                    return new _SankeyRadialPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition,layoutDefinition._findDataSchema(option.data),option);
                }
            }
            return null;
        }
        #endregion 
    }
}
