/*
 * Converts a view model to a hierarchical point model, returning null when the model's
 * queryInterface does not report that interface.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalViewModelUtility
    {
        #region static
        /// <summary>
        /// Even after a successful query, the `as` cast yields null if the object does not actually
        /// implement the type.
        /// </summary>
        public static IHierarchicalPointModel _toHierarchicalPointModel(IViewModel model)
        {
            if (model.queryInterface("IHierarchicalPointModel") == null)
            {
                return null;
            }
            return model as IHierarchicalPointModel;
        }
        #endregion
    }
}
