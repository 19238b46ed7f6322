namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Text content holding a number.
    /// </summary>
    public interface ITextNumberContent : ITextContent
    {
        double? number { get; set; }

        string _format();

        IStringFormatting _stringFormatting();
    }
}
