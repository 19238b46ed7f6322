/// <summary>
/// Wraps an angle in radians into [-π, π); for example, 3π/2 becomes -π/2.
/// </summary>
internal class _AngleNormalizer
{
    public static double _normalizeAngle(double angle)
    {
        const double PI = System.Math.PI;
        double result = (angle + PI) % (PI * 2) - PI;
        if (result < -PI)
        {
            result += PI * 2;
        }

        return result;
    }
}
