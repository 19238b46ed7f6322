/*
 * Lets a type expose its unselected style through a selection style getter.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithUnselectedStyleOption
    {
        ISelectionStyleOption _getUnselectedStyleOption();
    }
}
