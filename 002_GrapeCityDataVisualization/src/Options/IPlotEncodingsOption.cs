using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents all encdoings.
    /// </summary>
    public interface IPlotEncodingsOption : IOption
    {
        /// <summary>
        /// value encoding collection.
        /// </summary>
        List<IValueEncodingOption> values { get; set; }
        /// <summary>
        /// category encoding.
        /// </summary>
        ICategoryEncodingOption category { get; set; }
        /// <summary>
        /// detail encoding collection.
        /// </summary>
        List<IDetailEncodingOption> details { get; set; }
        /// <summary>
        /// color encoding.
        /// </summary>
        IColorEncodingOption color { get; set; }
        /// <summary>
        /// size encoding.
        /// </summary>
        ISizeEncodingOption size { get; set; }
        /// <summary>
        /// shape encoding.
        /// </summary>
        IShapeEncodingOption shape { get; set; }
        /// <summary>
        /// background color encoding.
        /// </summary>
        IBackgroundColorEncodingOption backgroundColor { get; set; }
        /// <summary>
        /// lightness encoding.
        /// </summary>
        ILightnessEncodingOption lightness { get; set; }
        /// <summary>
        /// text encoding collection.
        /// </summary>
        List<IContentEncodingOption> text { get; set; }
        /// <summary>
        /// tooltip encoding.
        /// </summary>
        List<IContentEncodingOption> tooltip { get; set; }
        /// <summary>
        /// extend encoding.
        /// </summary>
        List<IContentEncodingOption> extend { get; set; }
        /// <summary>
        /// layout encoding.
        /// </summary>
        ILayoutEncodingOption layout { get; set; }
        /// <summary>
        /// filter encoding.
        /// </summary>
        IFilterEncodingOption filter { get; set; }
    }
}
