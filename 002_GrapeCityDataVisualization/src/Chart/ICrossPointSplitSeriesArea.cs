namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A series area split into pieces where its upper and lower lines cross.
    /// </summary>
    public interface ICrossPointSplitSeriesArea : ISeriesSegment
    {
        void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : ITraverseContext;
    }

    /// <summary>
    /// A series area over locations, split into pieces where its upper and lower lines cross.
    /// </summary>
    public interface ICrossPointSplitSeriesArea<TLocation> : ISeriesArea, IAreaSeriesSegment<TLocation> where TLocation : class, IXyLocation
    {
    }
}
