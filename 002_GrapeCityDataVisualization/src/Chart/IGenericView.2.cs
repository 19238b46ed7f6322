/*
 * Adds a typed owner view to a view, where the owner type must be a reference type that is itself
 * a view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //IView的扩展接口
    public interface IGenericView<TOwnerView> : IView where TOwnerView : class, IView
    {
        TOwnerView _owner { get; }
    }
}
