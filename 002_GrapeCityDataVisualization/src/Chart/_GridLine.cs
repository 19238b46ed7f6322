/*
 * Builds a new list of grid line models on every call to gridLines. Each view in the list given at
 * construction is checked in order. Views that are not visible are skipped. Views whose
 * queryInterface returns null for IGridLineModel are also skipped.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GridLine : IGridLine, IQueryInterface
    {
        private readonly List<IGridLineView> _gridLineViews;

        public _GridLine(List<IGridLineView> gridLineViews)
        {
            this._gridLineViews = gridLineViews;
        }

        /// <summary>
        /// The result keeps the order of the views, and it is empty when no view qualifies.
        /// </summary>
        public List<IGridLineModel> gridLines()
        {
            List<IGridLineModel> gridlines = new List<IGridLineModel>();
            foreach (IGridLineView view in this._gridLineViews)
            {
                if (view._visible)
                {
                    IQueryInterface queryInterface = view.queryInterface("IGridLineModel");
                    if (queryInterface != null)
                    {
                        IGridLineModel gridline = queryInterface as IGridLineModel;
                        TypeScript.ArrayExtension.push<IGridLineModel>(gridlines, new IGridLineModel[] { gridline });
                    }
                }
            }
            return gridlines;
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
