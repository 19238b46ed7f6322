/*
 * Base for chart values: subclasses supply text output, and queryInterface answers null unless
 * overridden.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _ValueInfo : IValue
    {
        public abstract string _toString(string format, string type);

        public virtual IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }   
}
