/*
 * Cartesian waterfall point view with rectangle, template, token, identifier, text format, axis
 * swap and axis mode support. It can also get and set a waterfall point type string.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallPointView : ICartesianPointView, IRectangleView, IBoundingRectangle,
        ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode
    {
        string _getWaterfallPointType();
        void _setWaterfallPointType(string type);
    }
}
