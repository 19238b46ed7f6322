namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rule action property option.
    /// </summary>
    public interface IRuleActionPropertyOption : IOption
    {
        /// <summary>
        /// property's name,path by '.'.
        /// </summary>
        string name { get; set; }
        
        /// <summary>
        /// property's value.
        /// </summary>
        object value { get; set; }
    }
}
