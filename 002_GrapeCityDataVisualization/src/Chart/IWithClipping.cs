namespace GrapeCity.DataVisualization.Chart
{
    //elements implementation this interface are clipped.different range clipped by clipping-bound property.
    public interface IWithClipping
    {
        // local coordinates
        IRegion _getClippingRegion();
    }
}
