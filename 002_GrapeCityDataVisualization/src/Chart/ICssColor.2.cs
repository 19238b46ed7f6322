/*
 * Declares a color given as a CSS color string, compared with other colors through this
 * namespace's equalsWith.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ICssColor : IColor, IEquatable<IColor>
	{
		string color { get; }
	}
}
