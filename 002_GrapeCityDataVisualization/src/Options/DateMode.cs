namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Ordered from the finest unit to the coarsest, so a larger value means a longer span.
    /// </summary>
    public enum DateMode
    {
        MilliSecond = 0, //毫秒
        Second = 1, // 秒
        Minute = 2, //分
        Hour = 3,//小时
        Day = 4,//日
        Week = 5,//周
        Month = 6,//月
        Year = 7,//年
        Quarter = 8,//季度
    }
}
