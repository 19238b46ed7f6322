/*
 * Declares a data domain whose min and max are nullable, so either bound can be unset.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataDomain
	{
		double? _min { get; set; }
		double? _max { get; set; }
	}
}
