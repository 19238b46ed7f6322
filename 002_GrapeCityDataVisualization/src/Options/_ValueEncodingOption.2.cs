/*
 * Marks a value encoding by its type and interface only: it has no properties of its own and
 * passes the JSON element and strict mode straight to the base constructor.
 */
#pragma warning disable CS0108
#pragma warning disable CA1721
#pragma warning disable CA1024
#pragma warning disable CA1062
#pragma warning disable CA2227
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#region using 2.1
using GrapeCity.DataVisualization.Ogre;
#endregion using 2.1

namespace GrapeCity.DataVisualization.Options
{
	public class _ValueEncodingOption : _Option, IValueEncodingOption
	{

        public _ValueEncodingOption(JsonElement? option = default, bool? strictMode = default) : base(option,strictMode)
        {
        }

	}
}
