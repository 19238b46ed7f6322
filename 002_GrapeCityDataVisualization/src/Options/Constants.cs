namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The angles, in degrees, that the gradient sides and corners stand for.
    /// </summary>
    internal static class Constants
    {
        public const double _angle0 = 0;
        public const double _angle45 = 45;
        public const double _angle90 = 90;
        public const double _angle135 = 135;
        public const double _angle180 = 180;
        public const double _angle225 = 225;
        public const double _angle270 = 270;
        public const double _angle315 = 315;
    }
}
