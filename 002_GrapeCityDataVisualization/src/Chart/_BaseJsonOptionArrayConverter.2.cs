/*
 * Base for converters that turn a single JSON element into a list of options. The element's kind
 * selects one of up to three item converters, for objects, strings or numbers. Each is created
 * lazily by an overridable factory that returns null by default. _canConvert and _convert share
 * the same dispatch, so an element is accepted only if the matching item converter exists and
 * accepts it. _fromJson then wraps the converted item in a list of at most one entry.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonOptionArrayConverter<T> : _JsonDeserializerConverter<List<T>>, IWithJsonSchemaDescription where T : IOption
  {
    /// <summary>
    /// When set, a conversion that yields null still produces a list holding one null entry instead
    /// of an empty list.
    /// </summary>
    protected readonly bool __acceptNullItem;
    private IJsonSchemaDescription _jsonSchemaDescription;
    private IJsonDeserializerConverter<T> _itemObjectConverter;
    private IJsonDeserializerConverter<T> _itemStringConverter;
    private IJsonDeserializerConverter<T> _itemNumberConverter;

    protected abstract IJsonSchemaDescription _createJsonSchemaDescription();

    public _BaseJsonOptionArrayConverter(bool strictMode, bool acceptNullItem = false) :
      base(strictMode)
    {
      __acceptNullItem = acceptNullItem;
      _jsonSchemaDescription = null;
      _itemObjectConverter = null;
      _itemStringConverter = null;
      _itemNumberConverter = null;
    }

    /// <summary>
    /// Kinds never fall back to each other. For example, a string element with no string item
    /// converter returns false even if an object converter exists.
    /// </summary>
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      IJsonDeserializerConverter<T> objectItemConverter = this._getJsonObjectItemConverter();
      IJsonDeserializerConverter<T> stringItemConverter = this._getJsonStringItemConverter();
      IJsonDeserializerConverter<T> numberItemConverter = this._getJsonNumberItemConverter();
      if (json.IsObject() && objectItemConverter != null)
        return objectItemConverter._canConvert(json, context);
      if (json.IsString() && stringItemConverter != null)
        return stringItemConverter._canConvert(json, context);
      if (json.IsNumber() && numberItemConverter != null)
        return numberItemConverter._canConvert(json, context);
      return false;
    }

    /// <summary>
    /// The result holds the converted item, or a single null only when __acceptNullItem is true;
    /// otherwise an unconvertible element gives an empty list.
    /// </summary>
    public override List<T> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<T> objList = new List<T>();
      T obj = this._convert(json, context);
      if (obj == null)
      {
        if (__acceptNullItem)
          objList.push<T>(null);
      }
      else
        objList.push<T>(obj);
      return objList;
    }

    protected T _convert(JsonElement json, IJsonDeserializerContext context)
    {
      IJsonDeserializerConverter<T> objectItemConverter = this._getJsonObjectItemConverter();
      IJsonDeserializerConverter<T> stringItemConverter = this._getJsonStringItemConverter();
      IJsonDeserializerConverter<T> numberItemConverter = this._getJsonNumberItemConverter();
      if (json.IsObject() && objectItemConverter != null)
        return objectItemConverter._fromJson(json, context);
      if (json.IsString() && stringItemConverter != null)
        return stringItemConverter._fromJson(json, context);
      if (json.IsNumber() && numberItemConverter != null)
        return numberItemConverter._fromJson(json, context);
      // Any other element kind, such as an array or a boolean, or a kind whose converter is
      // absent, yields default(T).
      return default (T);
    }

    /// <summary>
    /// Null marks "not yet created", so a factory that returns null is called again on every
    /// access.
    /// </summary>
    private IJsonDeserializerConverter<T> _getJsonObjectItemConverter()
    {
      if (_itemObjectConverter == null)
        _itemObjectConverter = this._createJsonObjectItemConverter();
      return _itemObjectConverter;
    }

    /// <summary>
    /// Subclasses override the three factories to enable the element kinds they accept.
    /// </summary>
    protected virtual IJsonDeserializerConverter<T> _createJsonObjectItemConverter()
    {
      return null;
    }

    private IJsonDeserializerConverter<T> _getJsonStringItemConverter()
    {
      if (_itemStringConverter == null)
        _itemStringConverter = this._createJsonStringItemConverter();
      return _itemStringConverter;
    }

    protected virtual IJsonDeserializerConverter<T> _createJsonStringItemConverter()
    {
      return null;
    }

    private IJsonDeserializerConverter<T> _getJsonNumberItemConverter()
    {
      if (_itemNumberConverter == null)
        _itemNumberConverter = this._createJsonNumberItemConverter();
      return _itemNumberConverter;
    }

    protected virtual IJsonDeserializerConverter<T> _createJsonNumberItemConverter()
    {
      return null;
    }

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      if (_jsonSchemaDescription == null)
        _jsonSchemaDescription = this._createJsonSchemaDescription();
      return _jsonSchemaDescription;
    }
  }
}
