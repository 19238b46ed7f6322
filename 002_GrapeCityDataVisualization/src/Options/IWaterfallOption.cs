/*
 * Declares waterfall settings: connector visibility and style, whether a total is shown, and the
 * total's label.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWaterfallOption : IOption
    {
        /// show waterfall connector lines.
        bool connectorLines { get; set; }

        IStyleOption connectorLineStyle { get; set; }

        bool showTotal { get; set; }

        string totalLabel { get; set; }

    }
}
