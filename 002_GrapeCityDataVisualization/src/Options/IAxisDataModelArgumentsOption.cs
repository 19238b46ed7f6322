/*
 * Argument option for an axis data model that holds a single get-only flag.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAxisDataModelArgumentsOption : IOption
    {
        ///<summary>
        ////True表示X轴或Y轴上的维度是升序的，否则是降序的
        ///</summary>
        bool isAscendingDimension { get; }
    }
}
