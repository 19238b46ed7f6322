// Copies kept out of the build, moved unchanged from IWaterfallConnectLineDefinition.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public interface IWaterfallConnectLineDefinition : IOverlayDefinition
  {
    /// <summary>
    ///  Get waterfall overlay option.
    /// </summary>
    IWaterfallConnectLineOverlayOption _getWaterfallConnectLineOverlayOption();
  }
}
