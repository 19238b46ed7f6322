/*
 * Maps a parameter t to a double.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICurveLerp
    {
        double _lerp(double t);
    }
}
