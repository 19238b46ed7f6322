/*
 * A plugin that builds mirror XY cartesian definitions. It exposes a fixed name, the built-in
 * builder plugin type and the highest possible priority, and answers queryInterface for its two
 * interfaces.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorXyCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder, IPlugin
	{
		public static readonly _MirrorXyCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _MirrorXyCartesianCoordinateSystemDefinitionPlugin();

		public _MirrorXyCartesianCoordinateSystemDefinitionPlugin()
		{
			name = "_MirrorXyCartesianCoordinateSystemDefinition";
			type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
			priority = double.MaxValue;
		}

		//ICoordinateSystemDefinitionBuilder
		public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
		{
			// Only a type equal to the mirror XY definition type builds a definition. Any other
			// type returns null.
			if (type == _MirrorXyCartesianCoordinateSystemDefinition._type)
			{
				return new _MirrorXyCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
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
