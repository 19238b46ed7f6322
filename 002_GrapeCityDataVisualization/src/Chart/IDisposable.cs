/*
 * Disposal contract in the Chart namespace, separate from System.IDisposable, with one lowercase
 * dispose method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDisposable
    {
        void dispose();
    }
}
