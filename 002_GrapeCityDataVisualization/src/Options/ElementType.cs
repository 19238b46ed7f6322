namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The low byte names the base element and the high byte the sub-part. For example, LegendItem
    /// 0x0104 has base 0x04 (Legend) and sub-part 1.
    /// </summary>
    public enum ElementType
    {
        Control = 0x0000,//"Control",
        Header = 0x0001,//"Header",
        Footter = 0x0002,//"Footter",
        PlotArea = 0x0003,//"PlotArea",

        Legend = 0x0004,//"Legend",
        LegendItem = 0x0104,//"LegendItem",
        LegendTitle = 0x0204,//"LegendTitle",
        LegendItemSymbol = 0x0304,//"LegendItemSymbol",
        LegendItemLabel = 0x0404,//"LegendItemLabel",

        PlotsPane = 0x0005,//"PlotsPane",
        Plot = 0x0006,//"Plot",

        DataPoint = 0x0007,//"DataPoint",
        DataPointLabel = 0x0107,//"DataPointLabel",

        Series = 0x0008,//"Series",

        Axis = 0x0009,//"Axis",
        /// <summary>
        /// Masking with 0xFF gives back the parent kind, e.g. AxisTitle 0x0209 &amp; 0xFF = 0x09,
        /// which is Axis.
        /// </summary>
        AxisLabel = 0x0109,//"AxisLabel",
        AxisTitle = 0x0209,//"AxisTitle",
        AxisUnitLabel = 0x0309,//"AxisUnitLabel",
        GridLine = 0x000a,//"GridLine",

        Trellis = 0x0010,//"Trellis",
        TrellisRowHeader = 0x0110,//"TrellisRowHeader",
        TrellisColumnHeader = 0x0210,//"TrellisColumnHeader",
        TrellisRow = 0x0310,//"TrellisRow",
        TrellisColumn = 0x0410,//"TrellisColumn",
        TrellisCell = 0x0510,//"TrellisCell",
        TrellisCorner = 0x0610,//"TrellisCorner",

        OverlayItem = 0x0011,//"OverlayItem",
        TextOverlayItem = 0x0111,//"TextOverlayItem",
        RectangleOverlayItem = 0x0211,//"RectangleOverlayItem",
        EllipseOverlayItem = 0x0311,//"EllipseOverlayItem",
        ImageOverlayItem = 0x0411,//"ImageOverlayItem",
        LineOverlayItem = 0x0511,//"LineOverlayItem",
        NeedleOverlayItem = 0x0611,//"NeedleOverlayItem",
        TrendLineOverlayItem = 0x0711,//"TrendLineOverlayItem",
        ReferenceLineOverlayItem = 0x0811,//"ReferenceLineOverlayItem",
        ErrorBarOverlayItem = 0x0911,//"ErrorBarOverlayItem",

        Overlay = 0x0012,//"Overlay",

        Node = 0x0013,//"Node",
        Flow = 0x0014,//"Flow",

        DataScaleBar = 0x0015,//"DataScaleBar",
        DataScaleThumbHandler = 0x0115,//"DataScaleThumbHandler",
        DataScaleScaleHandler = 0x0215,//"DataScaleScaleHandler",

        /// <summary>
        /// The low byte 0xF0 matches no other base value, so masking Container gives no other
        /// element's base.
        /// </summary>
        Container = 0x00F0//"Container"
    }
}
