namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A clipping region given as a mask.
    /// </summary>
    public interface ISvgClipMask : IRegion
    {
    }
}
