namespace GrapeCity.DataVisualization.String
{
    /// <summary>
    /// A named string expression; arrays of them are looked up by name.
    /// </summary>
    internal interface _IStringExpression
    {
        string name { get; }
    }
}
