/*
 * Resolves symbol definitions from shape options. Options are split into an index-addressed list
 * and a list keyed by data values. Each option is resolved first from its content expression (a
 * path or an image) and then by name among the default definitions. Without options, the defaults
 * are used directly and the data list stays empty. Lookups wrap by index, search both lists by
 * type name, or return the first data entry that matches a value.
 */
using dt = dq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class SymbolDefinitionProvider : ISymbolDefinitionProvider
	{
		/// <summary>
		/// Used only to resolve image content expressions into image info.
		/// </summary>
		readonly IImageProvider _imageProvider;

		public SymbolDefinitionProvider(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> defaultSymbolDefinitions, IImageProvider imageProvider)
		{
			this.symbolDefinitions = new List<ISymbolDefinition>();
			this.symbolWithDataDefinitions = new List<ISymbolWithDataDefinition>();
			this._imageProvider = imageProvider;

			if(shapeOptions != null)
			{
				this.symbolDefinitions = this._buildSymbolDefinitions(shapeOptions, defaultSymbolDefinitions);
				this.symbolWithDataDefinitions = this._buildSymbolWithDataDefinitions(shapeOptions, defaultSymbolDefinitions);
			}
			else
			{
				// The caller's default list object itself is stored, so later changes to that list
				// are visible here.
				this.symbolDefinitions = defaultSymbolDefinitions;
			}
		}

		public List<ISymbolDefinition> symbolDefinitions { get; private set; }
		public List<ISymbolWithDataDefinition> symbolWithDataDefinitions { get; private set; }

		/// <summary>
		/// The index wraps around the list, so with 5 definitions an index of 7 returns the
		/// definition at 2. An empty list returns null before the modulo is taken.
		/// </summary>
		public ISymbolDefinition getSymbolDefinitionWithIndex(double index)
		{
			if(this.symbolDefinitions.Count == 0)
				return null;

			return this.symbolDefinitions.get<ISymbolDefinition>(index % this.symbolDefinitions.Count);
		}

		public ISymbolDefinition getSymbolDefinitionWithName(string name)
		{
			// Index-addressed definitions come before data-keyed ones, so when two share a type
			// the index-addressed one wins.
			var list = this.symbolDefinitions.concat<ISymbolDefinition>(this.symbolWithDataDefinitions.asArray<ISymbolDefinition>());
			return this._getSymbolDefinitionWithName(list, name);
		}

		public ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value)
		{
			// Entries are tested in option order, and the first one whose configured data matches
			// is returned.
			foreach(var item in this.symbolWithDataDefinitions)
			{
				if(_OptionUtility._isDataEqualsConfigData(value, item.value))
					return item.symbolDefinition;
			}

			return null;
		}

		/// <summary>
		/// Compares each definition's type, not a name property, with the requested name.
		/// </summary>
		private ISymbolDefinition _getSymbolDefinitionWithName(List<ISymbolDefinition> list, string name)
		{
			foreach(var item in list)
			{
				if(item.type == name)
					return item;
			}

			return null;
		}

		/// <summary>
		/// Null options, Data options and options that cannot be resolved are all dropped, so later
		/// entries move up. For example, options [A, Data, B] give [A, B], and index 1 selects B.
		/// </summary>
		private List<ISymbolDefinition> _buildSymbolDefinitions(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> defaultSymbolDefinitions)
		{
			ISymbolDefinition symbolDefinition = default;

			var symbolDefinitions = new List<ISymbolDefinition>();
			foreach(var shapeOption in shapeOptions)
			{
				if(shapeOption == null)
					continue;

				if(shapeOption.type == SymbolItemType.Data)
					continue;

				symbolDefinition = this._getSymbolDefinition(shapeOption, defaultSymbolDefinitions);

				// Ignore null value
				if(symbolDefinition != null)
					symbolDefinitions.push(symbolDefinition);
			}

			return symbolDefinitions;
		}

		/// <summary>
		/// Only Index options are skipped here. Every kept definition is paired with its option's
		/// data for value matching.
		/// </summary>
		private List<ISymbolWithDataDefinition> _buildSymbolWithDataDefinitions(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> defaultSymbolDefinitions)
		{
			var symbolWithDataDefinitions = new List<ISymbolWithDataDefinition>();
			foreach(var shapeOption in shapeOptions)
			{
				if(shapeOption == null)
					continue;

				if(shapeOption.type == SymbolItemType.Index)
					continue;

				var symbolDefinition = this._getSymbolDefinition(shapeOption, defaultSymbolDefinitions);
				if(symbolDefinition != null)
					symbolWithDataDefinitions.push(new SymbolWithDataDefinition(shapeOption.data, symbolDefinition));
			}

			return symbolWithDataDefinitions;
		}

		/// <summary>
		/// A content expression takes precedence over the name. If content resolves to null, such
		/// as a missing image, the lookup falls back to the name. Path parse errors and content
		/// that does not match the pattern throw instead of falling back.
		/// </summary>
		private ISymbolDefinition _getSymbolDefinition(ISymbolItemOption shapeInfo, List<ISymbolDefinition> defaultSymbolDefinitions)
		{
			var shape = shapeInfo.shape;
			if(shape == null)
				return null;

			ISymbolDefinition definition = null;

			// 1.by content
			if(shape.content != null && shape.content != "")
			{
				definition = this._getSymbolDefinitionWithContent(shape.name, shape.content);
			}

			// 2.by name
			if(definition == null && shape.name != null)
				definition = this._getSymbolDefinitionWithName(defaultSymbolDefinitions, shape.name);

			return definition;
		}

		/// <summary>
		/// Group 1 of the pattern selects the kind of content and group 2 carries the payload. An
		/// unknown kind returns null, while content that does not match the pattern throws
		/// OptionError.
		/// </summary>
		private ISymbolDefinition _getSymbolDefinitionWithContent(string symbolName, string content)
		{
			if(content == null)
				return null;

			content = content.trim();

			var regExpArray = new RegExp(dt.j("", 59579), "").exec(content);
			if(regExpArray != null)
			{
				string pathSelection = null;
				string pathData = null;

				pathSelection = ((List<string>)regExpArray).get<string>(1);
				pathData = ((List<string>)regExpArray).get<string>(2);

				if(pathSelection == dt.j("", 59850))
				{
					var path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(pathData);
					if(path == null)
					{
						// A path expression that cannot be built is reported with its raw payload.
						throw new RuntimeError(ErrorCode.Path_Error, pathData);
					}
					return new PathSymbolDefinition(symbolName, path);
				}
				else if(pathSelection == dt.j("", 63403))
				{
					var imageInfo = this._imageProvider.getImageInfo(pathData);
					if(imageInfo != null)
					{
						return new _ImageSymbolDefinition(symbolName, imageInfo);
					}
					return null;
				}
				else
				{
					return null;
				}
			}
			else
			{
				throw new OptionError(ErrorCode.Options_Error, content);
			}
		}
	}
}
