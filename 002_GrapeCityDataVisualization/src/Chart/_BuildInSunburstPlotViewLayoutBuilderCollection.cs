/*
 * Keeps a set of sunburst layout builders and uses them to get a layout for a plot view. A lazily
 * built shared default set holds one default builder. Plugins are kept only if they implement the
 * builder interface. The first builder that returns a non-null layout is used.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _BuildInSunburstPlotViewLayoutBuilderCollection : _BuildInObjectCollection<ISunburstPlotViewLayoutBuilder>
{
	private static _BuildInSunburstPlotViewLayoutBuilderCollection defaultCollection;

	public const string _pluginType = "SunburstPlotViewLayout";

	/// <summary>
	/// Synchronized locks the whole method, so concurrent first calls create only one shared
	/// default set; later calls return the cached instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static _BuildInSunburstPlotViewLayoutBuilderCollection _defaultBuildInSunburstPlotViewLayoutBuilderCollection()
	{
		if (defaultCollection == null)
		{
			defaultCollection = new _BuildInSunburstPlotViewLayoutBuilderCollection(new List<ISunburstPlotViewLayoutBuilder>
			{
				new _DefaultSunburstPlotViewLayoutBuilder()
			}, "");
		}
		return defaultCollection;
	}

	public _BuildInSunburstPlotViewLayoutBuilderCollection(List<ISunburstPlotViewLayoutBuilder> objects, string type)
		: base(objects, type)
	{
	}

	protected override ISunburstPlotViewLayoutBuilder _convert(IPlugin plugin)
	{
		// A plugin of any other type converts to null.
		if (plugin is ISunburstPlotViewLayoutBuilder)
		{
			return plugin as ISunburstPlotViewLayoutBuilder;
		}
		return null;
	}

	public ISunburstPlotViewLayout _sunburstPlotViewLayout(ISunburstPlotView plotView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
	{
		using (List<_BuildInObjectInfo<ISunburstPlotViewLayoutBuilder>>.Enumerator enumerator = _objects(options, pluginCollection).GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_BuildInObjectInfo<ISunburstPlotViewLayoutBuilder> current = enumerator.Current;
				// Builders are asked in the order _objects yields them; a null result means that
				// builder declines and the next one is asked.
				ISunburstPlotViewLayout iSunburstPlotViewLayout = current.item._buildPlotViewLayout(plotView, current.option);
				if (iSunburstPlotViewLayout != null)
				{
					return iSunburstPlotViewLayout;
				}
			}
		}
		// Reached only when no builder produced a layout, including when the list is empty.
		throw new AssertError(ErrorCode.Core_0401, new object[0]);
	}
}
