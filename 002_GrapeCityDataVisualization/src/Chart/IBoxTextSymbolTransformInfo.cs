/*
 * Declares an anchored transform that holds a symbol size, set from a width and a height, and a
 * text string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBoxTextSymbolTransformInfo : IAnchoredTransformInfo
    {
        ISize _getSymbolSize();

        /// <summary>
        /// The size is set from two doubles but read back as an ISize.
        /// </summary>
        void _setSymbolSize(double width, double height);

        string _getText();

        void _setText(string value);
    }
}
