/*
 * Holds the chart-wide configuration: header and footer, palette and shapes, plot areas and their
 * layout, the legend, the selection mode with its selected and unselected styles, overall and text
 * styles, bar defaults, padding and plugins.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{

    public interface IConfigOption : IOption
    {
        IHeaderOption header { get; set; }
        IFooterOption footer { get; set; }
        List<IPaletteItemOption> palette { get; set; }
        List<ISymbolItemOption> shapes { get; set; }
        /// <summary>
        /// 仅水平的时候生效，右侧轴指示器宽时候指示器好像会出问题
        /// </summary>
        List<IPlotAreaOption> plotAreas { get; set; }
        IPlotAreaLayoutOption plotAreaLayout { get; set; }
        /// <summary>
        /// dvStyle is a separate style option next to style and textStyle below.
        /// </summary>
        IStyleOption dvStyle { get; set; }
        IGlobalLegendOption legend { get; set; }

        /// <summary>
        /// A plain enum value; the four selection styles below only matter once it is set.
        /// </summary>
        SelectionMode selectionMode { get; set; }
        /// <summary>
        /// 注意使用时候需要指定selectionMode
        /// </summary>
        ISelectionStyleOption selectedStyle { get; set; }
        /// <summary>
        /// 注意使用时候需要指定selectionMode
        /// </summary>
        ISelectionStyleOption unselectedStyle { get; set; }
        /// <summary>
        /// 注意使用时候需要指定selectionMode
        /// </summary>
        ITextStyleOption selectedTextStyle { get; set; }
        /// <summary>
        /// 注意使用时候需要指定selectionMode
        /// </summary>
        ITextStyleOption unselectedTextStyle { get; set; }

        IStyleOption style { get; set; }
        ITextStyleOption textStyle { get; set; }

        IBarOption bar { get; set; }
        IPaddingOption padding { get; set; }
        List<IConfigPluginOption> plugins { get; set; }
    }


}
