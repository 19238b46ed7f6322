using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the SankeyRadial coordinate system plugin.
    /// </summary>
    public class _SankeyRadialCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder
    {
        /// <summary>
        /// an object that contains default plugin information.
        /// </summary>
        public static readonly _SankeyRadialCoordinateSystemPlugin _defaultPlugin = new _SankeyRadialCoordinateSystemPlugin();

        /// <summary>
        /// Initialize a new instance of the plugin object.
        /// </summary>
        public _SankeyRadialCoordinateSystemPlugin()
        {
            name =  dt.j("",63142 );
            type =  dt.j("",61613 );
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
            if (name == dt.j("",61299 ) || name == dt.j("",61323 ))
            {
                return this;
            }
            return null;
        }

        #region  ICoordinateSystemDefinitionBuilder

        /// <summary>
        /// Create the corresponding  coordinate system definition via coordinate system type .
        /// </summary>
        /// <param name="layoutDefinition">plot list layout definition.</param>
        /// <param name="type">corresponding  coordinate system  type.</param>
        /// <param name="hAlign">Horizontal alignment option.</param>
        /// <param name="vAlign">Vertical alignment option.</param>
        /// <returns>ISankeyRadialCoordinateSystemDefinition object.</returns>
        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type ==  dt.j("",60935 ))
            {
                return new _SankeyRadialCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
            }

            return null;
        }
        #endregion
    }
}
