/*
 * Resolves symbol definitions for chart items from configured symbol options. At construction each
 * option becomes a definition, either parsed from its shape content or looked up by shape name
 * among the defaults. Options of Data type go into a separate list paired with their data value,
 * and all others go into the plain list. Without options the default definitions are used as they
 * are and the data list stays empty. Callers then pick a definition by cyclic index, by type name
 * or by matching data value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using SystemMath = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SymbolDefinitionProvider : ISymbolDefinitionProvider
	{
		private readonly IImageProvider _imageProvider;
		private List<ISymbolDefinition> _symbolDefinitions;
		private List<ISymbolWithDataDefinition> _symbolWithDataDefinitions;
		public _SymbolDefinitionProvider(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> defaultSymbolDefinitions, IImageProvider imageProvider)
		{
			this.symbolDefinitions = new List<ISymbolDefinition>();
			this._imageProvider = imageProvider;
			this.symbolWithDataDefinitions = new List<ISymbolWithDataDefinition>();
			// Null options mean the defaults are used directly. When options are present, the
			// defaults serve only as a name-lookup source, so unresolved options are dropped
			// rather than replaced.
			if (shapeOptions == null)
			{
				this.symbolDefinitions = defaultSymbolDefinitions;
				return;
			}
			this.symbolDefinitions = this._getSymbolDefinitions(shapeOptions, defaultSymbolDefinitions);
			this.symbolWithDataDefinitions = this._getSymbolWithDataDefinitions(shapeOptions, defaultSymbolDefinitions);
		}
		public List<ISymbolDefinition> symbolDefinitions
		{
			get
			{
				return this._symbolDefinitions;
			}
			private set
			{
				this._symbolDefinitions = value;
			}
		}
		public List<ISymbolWithDataDefinition> symbolWithDataDefinitions
		{
			get
			{
				return this._symbolWithDataDefinitions;
			}
			private set
			{
				this._symbolWithDataDefinitions = value;
			}
		}
		// #region ISymbolDefinitionProvider members
		public ISymbolDefinition getSymbolDefinitionWithIndex(double index)
		{
			if (symbolDefinitions.Count == 0)
			{
				return null;
			}
			// Indexes wrap around, so with three definitions index 4 returns the second one.
			return this.symbolDefinitions.get<ISymbolDefinition>(index % this.symbolDefinitions.Count);
		}
		public ISymbolDefinition getSymbolDefinitionWithName(string name)
		{
			// Plain definitions are searched before data-bound ones, so on a duplicate type the
			// plain one wins.
			List<ISymbolDefinition> shapeDefinitions = this.symbolDefinitions.concat(this.symbolWithDataDefinitions.asArray<ISymbolDefinition>());
			return this._getSymbolDefinitionWithName(shapeDefinitions, name);
		}
		public ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value)
		{
			// The first data-bound entry whose configured value matches is returned, and null if
			// none match.
			foreach (var item in this.symbolWithDataDefinitions)
			{
				if (_OptionUtility._isDataEqualsConfigData(value, item.value))
				{
					return item.symbolDefinition;
				}
			}
			return null;
		}
		// #endregion
		private ISymbolDefinition _getSymbolDefinitionWithName(List<ISymbolDefinition> shapeDefinitions, string name)
		{
			foreach (var item in shapeDefinitions)
			{
				if (item.type == name)
				{
					return item;
				}
			}
			return null;
		}
		private List<ISymbolDefinition> _getSymbolDefinitions(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> symbolDefinitions)
		{
			ISymbolDefinition symbolDefinition;
			var shapeDefinitions = new List<ISymbolDefinition>();
			foreach (var shapeOption in shapeOptions)
			{
				if (shapeOption == null)
				{
					continue;
				}
				symbolDefinition = this._getSymbolDefinition(shapeOption, symbolDefinitions);
				// Data-type options are left to _getSymbolWithDataDefinitions, so each option
				// lands in at most one list.
				if (shapeOption.type == SymbolItemType.Data || symbolDefinition == null)
				{
					continue;
				}
				shapeDefinitions.push(symbolDefinition);
			}
			return shapeDefinitions;
		}
		private List<ISymbolWithDataDefinition> _getSymbolWithDataDefinitions(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> symbolDefinitions)
		{
			var symbolWithDataDefinitions = new List<ISymbolWithDataDefinition>();
			foreach (var shapeOption in shapeOptions)
			{
				if (shapeOption == null)
				{
					continue;
				}
				if (shapeOption.type == SymbolItemType.Data)
				{
					ISymbolDefinition symbolDefinition = this._getSymbolDefinition(shapeOption, symbolDefinitions);
					if (symbolDefinition != null)
					{
						symbolWithDataDefinitions.push(new _SymbolWithDataDefinition(shapeOption.data, symbolDefinition));
					}
				}
			}
			return symbolWithDataDefinitions;
		}
		private ISymbolDefinition _getSymbolDefinition(ISymbolItemOption shapeOption, List<ISymbolDefinition> symbolDefinitions)
		{
			ISymbolShapeOption shape = shapeOption.shape;
			if (shape == null)
			{
				return null;
			}
			ISymbolDefinition symbolDefinition = null;
			// Non-empty content takes precedence, and the shape name is the fallback when the
			// content yields nothing, such as an image the provider cannot find.
			if (shape.content != null && shape.content != "")
			{
				symbolDefinition = this._getSymbolDefinition(shape.name, shape.content);
			}
			if (symbolDefinition == null && shape.name != null)
			{
				symbolDefinition = this._getSymbolDefinitionWithName(symbolDefinitions, shape.name);
			}
			return symbolDefinition;
		}
		private ISymbolDefinition _getSymbolDefinition(string name, string content)
		{
			if (content == null)
			{
				return null;
			}
			content = content.trim();
			// Content must be a key, a colon and one value with no spaces; "image: logo.png" gives
			// key image and value logo.png, while a value containing spaces fails to match.
			RegExp regex = new RegExp(@"^(path|svg|image):\s*?([^ ]+?)$", "");
			var matchArray = regex.exec(content);
			if (matchArray != null)
			{
				var keyString = matchArray.get(1);
				var valueString = matchArray.get(2);
				if (keyString == "path")
				{
					var path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(valueString);
					if (path == null)
					{
						// A path expression that cannot be built raises an error instead of
						// falling back to the shape name.
						throw new RuntimeError(ErrorCode._Option_Style_SymbolPath_IsInvalid, valueString);
					}
					return new _PathSymbolDefinition(name, path);
				}
				else if (keyString == "image")
				{
					IImageInfo imageInfo = _imageProvider.getImageInfo(valueString);
					if (imageInfo != null)
					{
						return new _ImageSymbolDefinition(name, imageInfo);
					}
					else
					{
						return null;
					}
				}
				return null;
			}
			var messageErrorParameter = content;
			// Content that does not fit the key: value form is rejected as an invalid option.
			throw new OptionError(ErrorCode._Option_Style_SymbolPath_IsInvalid, messageErrorParameter);
		}
	}
}
