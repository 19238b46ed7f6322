// Copies kept out of the build, moved unchanged from IColorLegend.cs: the built copies stand in other files.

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
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IColorLegendItem
    {
        IColor _color();
        void _updateColor(IColor color);
    }
}
