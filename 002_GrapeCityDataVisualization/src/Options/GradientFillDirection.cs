namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Default is zero, so an unset direction is the radial one, not Radius.
    /// </summary>
    public enum GradientFillDirection
    {
        /// <summary>
        /// 径向
        /// </summary>
        Default = 0,
        /// <summary>
        /// 半径
        /// </summary>
        Radius = 1,
        /// <summary>
        /// fill- +1/c  inner-fill- +1/c*s1  inner-fill 半径r
        /// </summary>
        InnerRadius = 2,
    }
}
