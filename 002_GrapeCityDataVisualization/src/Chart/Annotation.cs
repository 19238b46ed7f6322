/*
 * Declares an annotation that can report its transform info, take a custom style, be cloned, bind
 * to an attachment agent manager, be laid out and rendered, shift by x and y offsets and be
 * destructed. It also declares a queryable source of an annotation position and placement.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAnnotation : IWithContains, IQueryInterface
    {
        ITransformInfo _getTransformInfo();
        void _applyCustomStyle(IStyle style);
        IAnnotation _clone();
        /// <summary>
        /// Tests point p against the annotation's stroke.
        /// </summary>
        bool _containStroke(IPoint p);
        IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager);
        void _layout(IRender render, IRenderContext context);
        void _render(IRender render, IRenderContext context);
        double xOffset { get; set; }
        double yOffset { get; set; }
        void _destruct();
    }

    public interface IAnnotationPosition : IQueryInterface
    {
        GrapeCity.DataVisualization.Options.AnnotationPosition position { get; }
        GrapeCity.DataVisualization.Options.Placement placement{ get; }
    }
}
