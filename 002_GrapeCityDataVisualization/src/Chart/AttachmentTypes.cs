namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Attachment-agent types: the types the annotations ask the attachment-agent manager for
    /// (_PositionRectangleAnnotation asks for "_DonutAttachmentAgent", _LineAnnotation for the line agent).
    /// </summary>
    internal static class AttachmentTypes
    {
        public const string donut = "_DonutAttachmentAgent";
        public const string line = "_LineAttachmentAgent";
    }
}
