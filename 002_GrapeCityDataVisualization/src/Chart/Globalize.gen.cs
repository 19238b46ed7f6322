using static GrapeCity.DataVisualization.Chart._NativeExtension;
using static GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
	public class _Globalize
	{
	}
}
