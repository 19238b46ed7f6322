namespace GrapeCity.DataVisualization.Chart
{
    public interface IColorIterator
    {
        /// <summary>
        /// Iterators compare through _equalsWith rather than by reference.
        /// </summary>
        bool _equalsWith(IColorIterator iterator);
        IColor _next(bool take);
    }

    public interface IColorLegend : IQueryInterface
    {
        IColorIterator _getColorIterator(IPlotAreaView plotAreaView);
    }
    public interface IColorLegendItem
    {
        IColor _color();
        void _updateColor(IColor color);
    }
}
