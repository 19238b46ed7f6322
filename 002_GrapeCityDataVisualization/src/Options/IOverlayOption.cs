using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents basic properties of an overlay.
    /// </summary>
    public interface IOverlayOption : IOption
    {
        /// <summary>
        /// Specifies registered overlay type.
        /// </summary>
        string type { get; set; }

        /// <summary>
        /// Specifies whether to display the overlay.
        /// If a rule is specified, display will be overwritten by rules.
        /// </summary>
        OverlayDisplay? display { get; set; }

        /// <summary>
        /// Specifies the rules to add or update the overlay.
        /// The order is same as actual executive order.
        /// </summary>
        List<IRuleOption> rules { get; set; }

        /// <summary>
        /// Specifies load animation.
        /// </summary>
        IAnimationOption loadAnimation { get; set; }
        /// <summary>
        /// Specifies update animation.
        /// </summary>
        IAnimationOption updateAnimation { get; set; }
        /// <summary>
        /// Specifies hover animation.
        /// </summary>
        IHoverAnimationOption hoverAnimation { get; set; }
    }
}
