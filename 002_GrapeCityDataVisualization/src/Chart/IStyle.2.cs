/*
 * Drawing style for fill, stroke and text. Value-type properties are nullable and the others are
 * references, so each one can be left null. Font size is a string, and text fill is a string while
 * fill and stroke are colors.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStyle
    {
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        String strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
        string fontSize { get; set; }
        String fontFamily { get; set; }
        String fontWeight { get; set; }
        FontStyle? fontStyle { get; set; }
        double? textOpacity { get; set; }
        String textFill { get; set; }
        bool? textOverline { get; set; }
        bool? textLineThrough { get; set; }
        bool? textUnderline { get; set; }
        TextWritingMode? textWritingMode { get; set; }
    }
}
