/*
 * Extends data labels with per-axis placement, an outside, inside or auto position, an angle rule,
 * a connecting line mode and style, an offset string and a custom shape.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IGCESDataLabelOption : IDataLabelOption
    {
        DataLabelAxisPlacement xPlacement { get; set; }
        DataLabelAxisPlacement yPlacement { get; set; }

        BELROVANPosition position { get; set; }
        DataLabelAngleType angle { get; set; }
        ConnectingLineType connectingLineType { get; set; }

        string offset { get; set; }
        IGCESShapeOption shape { get; set; }
        IStyleOption connectingLineStyle { get; set; }
    }
}
