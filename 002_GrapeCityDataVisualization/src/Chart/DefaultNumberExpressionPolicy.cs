/*
 * Declares an empty public class in the chart namespace, with no members, fields or behaviour.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class DefaultNumberExpressionPolicy
	{
	}
}
