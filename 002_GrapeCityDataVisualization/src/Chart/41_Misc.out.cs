// Copies kept out of the build, moved unchanged from 41_Misc.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using System.Linq;
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Resolves symbol definitions from symbol item options. Shape items become definitions picked
    /// by index, data items become definitions bound to a data value, and lookup by name spans both
    /// lists. With null options the defaults list itself is used and the data-bound list stays
    /// empty.
    /// </summary>
    public class _SymbolDefinitionProvider : ISymbolDefinitionProvider
    {
        /// <summary>
        /// Used only to resolve "image:" content into image info.
        /// </summary>
        private readonly IImageProvider imageProvider;
        private List<ISymbolDefinition> _symbolDefinitions;
        private List<ISymbolWithDataDefinition> _symbolWithDataDefinitions;

        public _SymbolDefinitionProvider(List<ISymbolItemOption> shapeOptions, List<ISymbolDefinition> defaultSymbolDefinitions, IImageProvider imageProvider)
        {
            // symbolWithDataDefinitions keeps this empty list when shapeOptions is null, so
            // getSymbolDefinitionWithName can still combine both lists.
            symbolDefinitions = new List<ISymbolDefinition>();
            symbolWithDataDefinitions = new List<ISymbolWithDataDefinition>();
            this.imageProvider = imageProvider;

            if (shapeOptions != null)
            {
                symbolDefinitions = _initializeSymbolDefinitions(shapeOptions, defaultSymbolDefinitions);
                symbolWithDataDefinitions = _initializeSymbolWithDataDefinitions(shapeOptions, defaultSymbolDefinitions);
            }
            else
            {
                // The caller's defaults list instance is exposed as is, not copied.
                symbolDefinitions = defaultSymbolDefinitions;
            }
        }

        public List<ISymbolDefinition> symbolDefinitions {
            get
            {
                return _symbolDefinitions;
            }
            private set
            {
                _symbolDefinitions = value;
            }
        }

        public List<ISymbolWithDataDefinition> symbolWithDataDefinitions {
            get
            {
                return _symbolWithDataDefinitions;
            }
            private set
            {
                _symbolWithDataDefinitions = value;
            }
        }

        /// <summary>
        /// The index wraps around the list: with 3 definitions, index 5 gives 5 % 3 = 2, so symbols
        /// cycle. An empty list gives null.
        /// </summary>
        public ISymbolDefinition getSymbolDefinitionWithIndex(double index) {

            if (symbolDefinitions.Count == 0)
            {
                return null;
            }

            return symbolDefinitions.get(index % symbolDefinitions.Count);
        }

        /// <summary>
        /// Shape definitions come first in the combined list, so on a shared type name they win
        /// over data-bound ones.
        /// </summary>
        public ISymbolDefinition getSymbolDefinitionWithName(string name) {
            List<ISymbolDefinition> symbolDefinitions = this.symbolDefinitions.concat(this.symbolWithDataDefinitions.asArray());

            return _getSymbolDefinition(symbolDefinitions, name);
        }

        /// <summary>
        /// Returns the symbol of the first data-bound definition whose configured value equals
        /// value under _isDataEqualsConfigData, or null when none matches.
        /// </summary>
        public ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value)
        {
            foreach (var definition in symbolWithDataDefinitions) {
                if (_OptionUtility._isDataEqualsConfigData(value, definition.value))
                {
                    return definition.symbolDefinition;
                }
            }
            return null;
        }

        /// <summary>
        /// Exact string match on type; the first match wins, and null is returned when none
        /// matches.
        /// </summary>
        private ISymbolDefinition _getSymbolDefinition(List<ISymbolDefinition> definitions, string name) {
            foreach (var definition in definitions) {
                if (definition.type == name) {
                    return definition;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps shape items in option order. Null items and data items are skipped, and a shape
        /// item is skipped when its definition resolves to null.
        /// </summary>
        private List<ISymbolDefinition> _initializeSymbolDefinitions(
                List<ISymbolItemOption> shapeOptions,
                List<ISymbolDefinition> defaultShapeDescriptions
        ) {

            ISymbolDefinition shapeDescription=default;
            List<ISymbolDefinition> definitions = new List<ISymbolDefinition>();

            foreach (ISymbolItemOption item in shapeOptions) {
                if (item == null) {
                    continue;
                }
                switch (item.type) {
                case SymbolItemType.shape:
                    shapeDescription = _initializeShapeDescriptionWithShapeOption(item, defaultShapeDescriptions);
                    break;
                case SymbolItemType.data:
                    continue;
                }

                if (shapeDescription != null)
                {
                    definitions.push(new ISymbolDefinition[] { shapeDescription });
                }
            }
            return definitions;
        }

        /// <summary>
        /// Pairs each data item's data value with its resolved definition; items of other types are
        /// ignored.
        /// </summary>
        private List<ISymbolWithDataDefinition> _initializeSymbolWithDataDefinitions(
                List<ISymbolItemOption> shapeOptions,
                List<ISymbolDefinition> defaultShapeDescriptions
        ) {
            List<ISymbolWithDataDefinition> definitions = new List<ISymbolWithDataDefinition>();

            foreach (ISymbolItemOption item in shapeOptions) {
                if (item == null) {
                    continue;
                }
                switch (item.type) {
                case SymbolItemType.data:
                    ISymbolDefinition shapeDescription = _initializeShapeDescriptionWithShapeOption(item, defaultShapeDescriptions);
                    if (shapeDescription != null)
                    {
                        definitions.push(new ISymbolWithDataDefinition[]{new _SymbolWithDataDefinition(item.data, shapeDescription) });
                    }
                    break;
                }
            }
            return definitions;
        }

        /// <summary>
        /// Content takes precedence over name. When content is non-empty but yields null (an image
        /// the provider does not know), the default definition with the same name is used instead,
        /// for example name "star" with unknown "image:x" gives the default "star".
        /// </summary>
        private ISymbolDefinition _initializeShapeDescriptionWithShapeOption(
            ISymbolItemOption shape, 
            List<ISymbolDefinition> defaultShapeDescriptions) {
            ISymbolShapeOption shapeOption = shape.shape;
            if (shapeOption == null) {
                return null;
            }

            ISymbolDefinition shapeDescription = null;

            if (shapeOption.content != null && shapeOption.content != "") {
                shapeDescription = _createShapeDescriptionWithContent(shapeOption.name, shapeOption.content);
            }

            if (shapeDescription == null && shapeOption.name != null) {
                shapeDescription = _getSymbolDefinition(defaultShapeDescriptions, shapeOption.name);
            }

            return shapeDescription;
        }

        /// <summary>
        /// Content is trimmed and must start with "d:" or "image:". Text that does not match throws
        /// OptionError, a "d" expression that builds no path throws RuntimeError, and an unknown
        /// image gives null so the caller can fall back to the name.
        /// </summary>
        private ISymbolDefinition _createShapeDescriptionWithContent(string name, string contentText) {
            if (contentText == null) {
                return null;
            }

            contentText = contentText.trim();

            var regexpStr = $@"^
(?<type>(d|image))\:
(?<content>.+)";
            var regexp = new RegExp(regexpStr, "x");
            var result = regexp.exec(contentText);

            if (result == null)
            {
                throw new OptionError(ErrorCode.SymbolContentInvalidFormat, contentText);
            }

            var type = result[1];
            var content = result[2];

            if (type == "d")
            {
                IPath path = _PathBuilder._defaultPathBuilder._buildPathFromExpression(content);
                if (path == null)
                {
                    throw new RuntimeError(ErrorCode.DrawingBuildPathFromExpressionFailed, content);
                }
                ISymbolDefinition shapeDescription = new _PathSymbolDefinition(name, path);
                return shapeDescription;
            }
            else if (type == "image") {
                IImageInfo imageInfo = imageProvider.getImageInfo(content);
                if (imageInfo != null) {
                    ISymbolDefinition shapeDescription = new _ImageSymbolDefinition(name, imageInfo);
                    return shapeDescription;
                }
                return null;
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Keeps the tracker option. Subclasses supply the containment test, and drawing does nothing
    /// unless overridden.
    /// </summary>
    public abstract class _BaseTracker : ITracker, IWithContains
    {
        public ITrackerOption option { get; private set; }

        public _BaseTracker(ITrackerOption option)
        {
            this.option = option;
        }

        public abstract bool _contains(double x, double y);

        public virtual void _drawTracker(IRender render) { }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _OptionFactory
    {
        /// <summary>
        /// Gives the new option an empty dateFormats list rather than leaving the list unset.
        /// </summary>
        public static IDataOption _buildEmptyDataOption()
        {
            var option = new _DataOption();
            option.dateFormats = new List<string>();
            return  option;
        }

        public static IDataOption _buildDataOption(JsonElement json)
        {
            return new _DataOption(json);
        }
    }
}
