/*
 * Configures data labels by scope, text template, number format, overlap handling, and box and
 * text styles.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IDataLabelOption : IOption
    {
        string scope { get; set; }
        string template { get; set; }
        IFormatOption format { get; set; }//数据标签的数字格式
        OverlappingLabels overlappingLabels { get; set; }
        IStyleOption style { get; set; }
        ITextStyleOption textStyle { get; set; }
    }
}
