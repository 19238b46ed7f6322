/*
 * Bins a source field using the bin steps and names the result through outputAs.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBinTransformOption : ITransformOption
    {
        IBinOption bin { get; set; }
        string field { get; set; }
        string outputAs { get; set; }
    }
}
