/*
 * Lets a type expose its selected style as a selection style option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithSelectedStyleOption
    {
        ISelectionStyleOption _getSelectedStyleOption();
    }
}
