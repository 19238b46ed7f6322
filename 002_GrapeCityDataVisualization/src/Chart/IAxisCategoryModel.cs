/*
 * Declares an IQueryInterface exposing an axis's category values as a list of ICategoryValueModel.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisCategoryModel : IQueryInterface
    {
        System.Collections.Generic.List<ICategoryValueModel> categoryValues { get; }
    }
}
