/*
 * Turns a JSON symbol-shapes value into a list of symbol item options, accepting an array, a
 * single object, or null. Array entries that are objects go to fromJsonSymbolItemOption. String
 * entries are first made into a shape by fromJsonSymbolShapeOption and then wrapped as a Data-type
 * item with null data. Values of any other kind are reported through _processError with
 * OptionValueTypeInvalid and left out, so the list can be shorter than the input, but _fromJson
 * itself never returns null.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public partial class _SymbolShapesConverter : _JsonDeserializerConverter<List<ISymbolItemOption>>
    {
        public _SymbolShapesConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<ISymbolItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Null or undefined yields an empty list, not null; each branch of this method returns
            // a list.
            if (Json.IsNullOrUndefined(json)) return new List<ISymbolItemOption>();
            if (Json.IsArray(json))
            {
                var items = new List<ISymbolItemOption>();
                // Each element is handled on its own; an element that fails is skipped, and the
                // rest still go into items in their original order.
                Json.ForEachArrayItem(json, (item, index) =>
                {
                    ISymbolItemOption? optionItem = null;
                    if (Json.IsObject(item))
                    {
                        optionItem = this.fromJsonSymbolItemOption(item, context);
                    }
                    else if (Json.IsString(item))
                    {
                        var shape = this.fromJsonSymbolShapeOption(item, context);
                        if (shape is null)
                        {
                            // Returning from the lambda only skips this element, acting like
                            // continue in a loop.
                            return;
                        }

                        optionItem = new _SymbolItemOption(strictMode: context._strictMode)
                        {
                            shape = shape,
                            type = SymbolItemType.Data,
                            data = null
                        };
                    }
                    else
                    {
                        // This branch also catches null elements, since a null entry is neither an
                        // object nor a string; nothing is added for it.
                        _processError(item, context, ErrorCode.OptionValueTypeInvalid);
                    }

                    if (optionItem != null)
                    {
                        items.push(optionItem);
                    }
                });

                return items;
            }
            else if (Json.IsObject(json))
            {
                var items = new List<ISymbolItemOption>();
                // A lone object is treated like a one-element array, so the result holds at most
                // one item.
                var item = fromJsonSymbolItemOption(json, context);
                if (item != null)
                {
                    items.push(item);
                }

                return items;
            }
            else
            {
                _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                return new List<ISymbolItemOption>();
            }
        }

        /// <summary>
        /// Builds a shape from a bare name string, or from an object with a string name and
        /// optional string content; returns null for anything else.
        /// </summary>
        private ISymbolShapeOption? fromJsonSymbolShapeOption(JsonElement json, IJsonDeserializerContext context)
        {
            if (Json.IsNullOrUndefined(json)) return null;

            // string
            if (Json.IsString(json))
            {
                var name = Json.GetString(json);
                return new _SymbolShapeOption(strictMode: context._strictMode)
                {
                    name = name,
                    content = null
                };
            }
            // object
            else if (Json.IsObject(json))
            {
                JsonElement? name = Json.HasProperty(json, "name") ? Json.GetProperty(json, "name") : null;
                JsonElement? content = Json.HasProperty(json, "content") ? Json.GetProperty(json, "content") : null;
                // Accepted only when name is a string and content is absent, null, or a string.
                // For example, {"name":"circle"} gives name circle with null content, while
                // {"name":"circle","content":5} is rejected.
                if (!Json.IsNullOrUndefined(name) && Json.IsString(name.Value) && (Json.IsNullOrUndefined(content) || Json.IsString(content.Value)))
                {
                    ISymbolShapeOption? symbolShape = null;
                    if (!Json.IsNullOrUndefined(content))
                    {
                        var contentText = Json.GetString(content.Value);
                        symbolShape = new _SymbolShapeOption(strictMode: context._strictMode)
                        {
                            name = Json.GetString(name.Value),
                            content = contentText
                        };
                    }
                    else
                    {
                        symbolShape = new _SymbolShapeOption(strictMode: context._strictMode)
                        {
                            name = Json.GetString(name.Value),
                            content = null
                        };
                    }

                    return symbolShape;
                }
                else 
                {
                    // Only fields that are present with the wrong type are reported, so an object
                    // with no name and no bad content returns null without any error.
                    if (!Json.IsNullOrUndefined(name) && !Json.IsString(name.Value))
                    {
                        _processError(name.Value, context, ErrorCode.OptionValueTypeInvalid);
                    }

                    if (!Json.IsNullOrUndefined(content) && !Json.IsString(content.Value))
                    {
                        _processError(content.Value, context, ErrorCode.OptionValueTypeInvalid);
                    }
                    return null;
                }
            }
            // other
            else
            {
                _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                return null;
            }
        }
    }
}
