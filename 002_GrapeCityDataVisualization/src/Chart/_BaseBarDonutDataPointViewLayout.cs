/*
 * Base donut layout for bar data points. It returns the given donut unchanged, ignores swap, and
 * answers queryInterface only for its donut layout interface name. Subclasses may override either
 * method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseBarDonutDataPointViewLayout
        : IBarDonutDataPointViewLayout
        , IQueryInterface
    {
        public virtual IDonutShape layout(IDonutShape donut, bool swap)
        {
            return donut;
        }

        #region IQueryInterface
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "IBarDonutDataPointViewLayout")
                return this;
            return null;
        }
        #endregion
    }
}
