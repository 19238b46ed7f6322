/*
 * View typed to its owner view, exposed through _owner.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGenericView<TOwnerView> : IView, IQueryInterface where TOwnerView : class, IView
    {
        TOwnerView _owner { get; }
    }
}
