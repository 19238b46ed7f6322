/*
 * Keeps one lazily created, shared collection of date parser builders under the "DateParser"
 * plugin type and picks a date parser from them. _dateParser walks the builders the base
 * collection yields for the given options and plugins, and returns the first non-null parser one
 * builds for the type. If none does, it returns a new _BuildInDateParser.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace GrapeCity.DataVisualization.Chart {
	public class _BuildInDateParserBuilderCollection:_BuildInObjectCollection<IDateParserBuilder> {
		static _BuildInDateParserBuilderCollection _defaultBuilders;
		/// <summary>
		/// Synchronized so that concurrent first calls create only one shared instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildInDateParserBuilderCollection _defaultBuildInDateParserBuilders() {
			if (_defaultBuilders==null) {
				_defaultBuilders=new _BuildInDateParserBuilderCollection(new List<IDateParserBuilder>(),"DateParser");
			}
			return _defaultBuilders;
		}
		public const string _pluginType="DateParser";
		public _BuildInDateParserBuilderCollection(List<IDateParserBuilder>objects,string type):
		base(objects,type) {
		}
		protected override IDateParserBuilder _convert(IPlugin plugin) {
			if (plugin is IDateParserBuilder) {
				return plugin as IDateParserBuilder;
			}
			return null;
		}
		public IDateParser _dateParser(string type,List<Options.IConfigPluginOption>options,PluginCollection pluginCollection=null) {
			foreach (var item in _objects(options,pluginCollection)) {
				var parser=item.item.buildDateParser(type);
				if (parser!=null) {
					return parser;
				}
			}
			return new _BuildInDateParser();
		}
	}
}
