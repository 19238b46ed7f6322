namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Only named weights are offered. Normal is zero, and Bolder and Lighter are relative rather
    /// than numeric.
    /// </summary>
    public enum FontWeight
    {
        Normal = 0, //normal是默认字体
        Bold = 1,   //bold加粗
        Bolder = 2, //bolder更粗
        Lighter = 3 //更细的细体
    }
}
