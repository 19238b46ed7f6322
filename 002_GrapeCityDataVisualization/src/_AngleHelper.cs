/// <summary>
/// Wraps an angle in degrees into [-180, 180); for example, 190 becomes -170.
/// </summary>
internal class _AngleHelper
{
    public static double _normalizeAngle(double angle)
    {
        double result = ((angle + 180) % 360) - 180;
        if (result < -180)
        {
            result += 360;
        }
        return result;
    }

    public _AngleHelper()
    {
    }
}
