/*
 * Marker attribute with no data, allowed once per property or field and not inherited.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
	[AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public class JsonIgnoreAttribute : Attribute
	{
	}
}
