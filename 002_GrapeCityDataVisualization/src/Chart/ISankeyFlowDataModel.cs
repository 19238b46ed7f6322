namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Interface for a plot data model describing a flow element.
    /// </summary>
    public interface ISankeyFlowDataModel : IPointDataModel
    {
        Options.DataValueType _source { get; }

        Options.DataValueType _target { get; }

        Options.DataValueType _value { get; }

        double? _weight { get; }
    }
}
