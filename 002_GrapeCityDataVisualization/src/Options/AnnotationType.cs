namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Rectangle is the zero default. The values are implicit, so reordering members changes them.
    /// </summary>
    public enum AnnotationType
    {
        Rectangle,//'rectangle',
        Ellipse,//'ellipse',
        Line,//'line',
        Image,//'image',
        Text,//'text',
        Polygon, //'polygon'
        Path //'path'
    }
}
