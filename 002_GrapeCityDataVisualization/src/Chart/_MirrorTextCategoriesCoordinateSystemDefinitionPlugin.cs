/*
 * A plugin that builds mirror text-categories coordinate system definitions. _defaultPlugin is a
 * shared instance, and the plugin exposes a fixed name, the built-in builder plugin type and the
 * highest possible priority.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorTextCategoriesCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder, IPlugin
	{
		public static readonly _MirrorTextCategoriesCoordinateSystemDefinitionPlugin _defaultPlugin = new _MirrorTextCategoriesCoordinateSystemDefinitionPlugin();

		public _MirrorTextCategoriesCoordinateSystemDefinitionPlugin()
		{
			name = "_MirrorTextCategoriesCoordinateSystemDefinition";
			type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
			// double.MaxValue puts this plugin at the top of whatever priority ordering the plugin
			// host applies.
			priority = double.MaxValue;
		}

		//ICoordinateSystemDefinitionBuilder
		public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
		{
			// Only the mirror text-categories type string produces a definition. Any other type
			// returns null.
			if (type == _MirrorTextCategoriesCoordinateSystemDefinition._type)
			{
				return new _MirrorTextCategoriesCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
			}

			return null;
		}

		//IPlugin
		private string _nameValue = null;
		public string name
		{
			get {
				return _nameValue;
			}
			private set
			{
				_nameValue = value;
			}
		}

		string _typeValue = null;
		public string type
		{
			get
			{
				return _typeValue;
			}
			private set
			{
				_typeValue = value;
			}
		}



		double _priorityValue = 0;
		public double priority
		{
			get
			{
				return _priorityValue;
			}
			private set
			{
				_priorityValue = value;
			}
		}

		/// <summary>
		/// Both supported interface names resolve to this same object. Any other name gives null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			switch (name)
			{
				case "IPlugin":
				case "ICoordinateSystemDefinitionBuilder":
					return this;
			}
			return null;
		}

}

}
