// Plain copy, moved unchanged from ICoordinateSystemViewLayoutPolicy.cs; the other copy in _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection.cs reads hidden constants.
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/**
	 * @internal
	 */
	public class _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection : _BuildInObjectCollection<ICoordinateSystemViewLayoutPolicyBuilder>
	{
		/// <summary>
		/// Shared instance, created on the first call to
		/// _defaultBuildInCoordinateSystemLayoutBuilderCollection.
		/// </summary>
		static _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection? _defaultBuildInCoordinateSystemLayoutBuilderCollection_Instance;
		public const string _pluginType = "CoordinateSystemLayout";
		/// <summary>
		/// Synchronized locks on the type, so concurrent first calls build a single instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection _defaultBuildInCoordinateSystemLayoutBuilderCollection()
		{
			if (_defaultBuildInCoordinateSystemLayoutBuilderCollection_Instance == null)
			{
				_defaultBuildInCoordinateSystemLayoutBuilderCollection_Instance = new _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection(new List<ICoordinateSystemViewLayoutPolicyBuilder>(), "");
			}
			return _defaultBuildInCoordinateSystemLayoutBuilderCollection_Instance;
		}
		public _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection(List<ICoordinateSystemViewLayoutPolicyBuilder> objects, string type)
			: base(objects, type)
		{
		}
		protected override ICoordinateSystemViewLayoutPolicyBuilder? _convert(IPlugin plugin)
		{
			// The as cast yields null for plugins that are not layout policy builders.
			return plugin as ICoordinateSystemViewLayoutPolicyBuilder;
		}
		public ICoordinateSystemViewLayoutPolicy? _coordinateSystemLayoutPolicy(ICoordinateSystemView view, List<IConfigPluginOption> options, PluginCollection? pluginCollection = null)
		{
			foreach (var objectInfo in this._objects(options, pluginCollection))
			{
				// Each builder gets the view and its own plugin option from the matching object
				// info. The first non-null policy wins.
				var policy = objectInfo.item._buildCoordinateSystemViewLayoutPolicy(view, objectInfo.option);
				if (policy != null)
				{
					return policy;
				}
			}
			// With no builders, or none returning a policy, the result is null, so callers must
			// handle having no layout policy.
			return null;
		}
	}
}
