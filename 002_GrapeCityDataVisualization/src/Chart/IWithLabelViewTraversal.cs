/*
 * Query interface that visits label views with a callback and a shared traversal context, whose
 * cancel flag and index the callback can set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLabelViewTraversal : IQueryInterface
    {
        //遍历本对象中所有ILabelView。
        //可用于查找ILabelView中，idVar、indexVar、legendIdVar、overlayIdVar与某个ID相匹配的那些
        void _traverseLabelView<TContext>(
            ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
