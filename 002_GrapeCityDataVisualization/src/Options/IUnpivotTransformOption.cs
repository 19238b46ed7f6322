/*
 * Extends the transform option with an unpivot category and two output name strings.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IUnpivotTransformOption : ITransformOption
    {
        IUnpivotCategoryOption category { get; set; }

        string valueFieldAs { get; set; }

        string outputAs { get; set; }

    }
}
