/*
 * Describes a named field from a named data source, with one subclass per value kind, each
 * reporting a fixed data-type string. Equality looks only at name and that type string, so two
 * fields that differ only by source, or by date parser, still match.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseDataField : IDataField, IEquatable<IDataField>, IDataFieldWithType
  {
    public _BaseDataField(string name, string dataSource)
    {
      _name = name;
      _dataSource = dataSource;
    }

    public string _name { get; private set; }

    public string _dataSource { get; private set; }

    /// <summary>
    /// Name, encoding name and display name all return _name here; subclasses may override any of
    /// them so that they differ.
    /// </summary>
    public virtual string _getName()
    {
      return _name;
    }

    public virtual string _getEncodingName()
    {
      return _name;
    }

    public virtual string _getDisplayName()
    {
      return _name;
    }

    /// <summary>
    /// Checks run in order: same instance, then null, then only _BaseDataField instances are
    /// compared by name and data type. For example, a number field "sales" from source A and
    /// another "sales" from source B compare equal, while a string field "sales" does not. Any
    /// other IDataField implementation takes the same result as a name mismatch.
    /// </summary>
    public virtual bool equalsWith(IDataField other)
    {
      if (this == other)
      {
        return dp.a(1) != 0;
      }
      if (other == null)
      {
        return dp.a(0) != 0;
      }
      if (other is _BaseDataField)
      {
        var otherDataField = other as _BaseDataField;
        if (otherDataField._name == _name)
        {
          return otherDataField._getDataType() == _getDataType();
        }
        return dp.a(0) != 0;
      }
      return dp.a(0) != 0;
    }

    public abstract string _getDataType();
  }
  public class _BooleanDataField : _BaseDataField, IBooleanDataField
  {
    public _BooleanDataField(string name, string dataSource) : base(name, dataSource)
    {
    }

    public override string _getDataType()
    {
      return "boolean";
    }
  }
  public class _DateDataField : _BaseDataField, IDateDataField
  {
    /// <summary>
    /// The parser is supplied at construction and handed back as-is; this class never replaces it.
    /// </summary>
    public IDateStringParser _dateParser()
    {
      return this._dateStringParser;
    }

    private readonly IDateStringParser _dateStringParser;

    public _DateDataField(string name, string dataSource, IDateStringParser dateParser) : base(name, dataSource)
    {
      this._dateStringParser = dateParser;
    }

    public override string _getDataType()
    {
      return "date";
    }
  }
  public class _NullDataField : _BaseDataField, INullDataField
  {
    public _NullDataField(string name, string dataSource) : base(name, dataSource)
    {
    }

    public override string _getDataType()
    {
      return "null";
    }
  }
  public class _NumberDataField : _BaseDataField, INumberDataField
  {
    public _NumberDataField(string name, string dataSource) : base(name, dataSource)
    {
    }

    public override string _getDataType()
    {
      return "number";
    }
  }
  public class _StringDataField : _BaseDataField, IStringDataField
  {
    public _StringDataField(string name, string dataSource) : base(name, dataSource)
    {
    }

    public override string _getDataType()
    {
      return "string";
    }
  }
}
