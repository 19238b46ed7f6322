using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Text overlay grouped by groupName; hides the nullable inherited alignments with required
    /// ones.
    /// </summary>
    public interface ITextGroupOverlayOption : ITextOverlayOption
    {
        /// horizontal text align.
        new AnnotationAlign hAlign { get; set; }

        /// vertical text align.
        new AnnotationAlign vAlign { get; set; }

        /// group text align.
        System.Nullable<AnnotationAlign> groupAlign { get; set; }

        /// TextPlotTextSymbolType.
        ITextPlotTextSymbolOption symbol { get; set; }

        /// group.
        string groupName { get; set; }

    }
}
