/*
 * Answers interface queries by name, returning this view for the four view and model names and
 * null for any other name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// queryInterface 方法
    /// </summary>
    public partial class _DvView : IDvView
    {
        public virtual IQueryInterface? queryInterface(string name)
        {
            if (name == "IView" || name == "IViewModel" || name == "IModel" || name == "IDvModel")
            {
                return this;
            }

            return null;
        }
    }
}
