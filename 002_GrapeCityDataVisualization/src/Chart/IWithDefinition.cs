namespace GrapeCity.DataVisualization.Chart
{
    //view must be associated with its definition instance.
    public interface IWithDefinition<TDefinition> where TDefinition : class, IDefinition
    {
        /// <summary>
        /// The definition type must be a reference type that implements IDefinition.
        /// </summary>
        TDefinition _getDefinition();
    }
}
