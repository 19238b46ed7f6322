namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rule option.
    /// </summary>
    public interface IRuleOption : IOption
    {
        /// <summary>
        /// Specifies the condition of rule.
        /// </summary>
        string condition { get; set; }
        
        /// <summary>
        /// Specifies the result of condition
        /// </summary>
        string type { get; set; }
        
        /// <summary>
        /// Specifies the action of rule.
        /// </summary>
        System.Collections.Generic.List<IRuleActionOption> actions { get; set; }
    }
}
