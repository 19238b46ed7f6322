namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the SankeyRadial coordinate system view builder.
    /// </summary>
    public class _SankeyRadialCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        /// <summary>
        /// An object contains default builder.
        /// </summary> 
        public static readonly _SankeyRadialCoordinateSystemViewBuilder _defaultBuilder = new _SankeyRadialCoordinateSystemViewBuilder();

        #region ICoordinateSystemViewBuilder

        /// <summary>
        /// Build the coordinate system view.
        /// </summary>
        /// <param name="layoutView">the owner layout view.</param>
        /// <param name="definition">coordinate system  definition.</param>
        /// <returns>coordinate system view.</returns>
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            if (definition is ISankeyRadialCoordinateSystemDefinition)
            {
                var polarDefinition = (definition as ISankeyRadialCoordinateSystemDefinition);
                return new _SankeyRadialCoordinateSystemView<ISankeyRadialCoordinateSystemDefinition>(layoutView, polarDefinition);
            }
            return null;
        }

        #endregion
    }
}
