using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Placement, spacing and style of the zoom-in, zoom-out and reset buttons.
    /// </summary>
    public interface IZoomButtonOption : IOption
    {
        /// Whether to display the button.
        bool showButtons { get; set; }

        /// Whether to display the Zoom in button.
        bool showZoomInButton { get; set; }

        /// Whether to display the Zoom out button.
        bool showZoomOutButton { get; set; }

        /// Whether to display the Zoom reset button.
        bool showZoomResetButton { get; set; }

        /// The vertical alignment of the button.
        VAlign vAlign { get; set; }

        /// The horizontal alignment of the button.
        HAlign hAlign { get; set; }

        /// The margin of the button from the vertical edge of the `plotAera`.
        IMarginOption margin { get; set; }

        /// Button spacing.
        System.Nullable<double> space { get; set; }

        /// The button style.
        IButtonStyleOption style { get; set; }

        /// The orientation of the Buttons.
        GrapeCity.DataVisualization.Chart.Orientation orientation { get; set; }

    }
}
