/*
 * Pairs a calculate expression string with the output name for its result.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ICalculateTransformOption: ITransformOption
    {
        string calculate { get; set; }
        string outputAs { get; set; }
    }
}
