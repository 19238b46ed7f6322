/*
 * Keeps the built-in view layout builders and picks the view layout for a view model. _objects
 * supplies the builders that apply to the given plugin options and collection, and _viewLayout
 * asks each of them in turn for a layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the collection of build-in view layout builders.
    /// </summary>
	public class _BuildInViewLayoutBuilderCollection : _BuildInObjectCollection<IViewLayoutBuilder>
	{
		public const string _pluginType = "ViewLayout";

		public _BuildInViewLayoutBuilderCollection(List<IViewLayoutBuilder> objects, string type) : base(objects, type)
		{

		}

		/// <summary>
		/// A plugin that does not implement IViewLayoutBuilder becomes null instead of causing a
		/// cast failure.
		/// </summary>
		protected override IViewLayoutBuilder _convert(IPlugin plugin)
		{
			if (plugin is IViewLayoutBuilder)
			{
				return plugin as IViewLayoutBuilder;
			}

			return null;
		}

		/// <summary>
		/// Create IViewLayout from plugins defined in options.
		/// </summary>
		/// <param name="owner">View model.</param>
		public IQueryInterface _viewLayout(IViewModel owner, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
		{
            // The first builder that returns a non-null layout wins, so the order _objects yields
            // decides priority. Null comes back when no builder produces a layout.
            foreach (var b in this._objects(options, pluginCollection))
            {
                var viewLayout = b.item.buildViewLayout(owner);
                if (viewLayout != null)
                    return viewLayout;
            }

            return null;
		}
	}
}
