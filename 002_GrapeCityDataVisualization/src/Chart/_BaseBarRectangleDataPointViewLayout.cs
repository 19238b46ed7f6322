/*
 * Base rectangle layout for bar data points. It returns the given rectangle unchanged, ignores
 * swap, and answers queryInterface only for its rectangle layout interface name. Subclasses may
 * override either method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseBarRectangleDataPointViewLayout
        : IBarRectangleDataPointViewLayout
        , IQueryInterface
    {
        public virtual IRectangle layout(IRectangle rectangle, bool swap)
        {
            return rectangle;
        }

        #region IQueryInterface
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "IBarRectangleDataPointViewLayout")
                return this;
            return null;
        }
        #endregion
    }
}
