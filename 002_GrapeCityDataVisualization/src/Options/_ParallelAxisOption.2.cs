/*
 * Holds the settings of one parallel-chart axis: a view size along x, where the title sits and the
 * gap to it. The constructor sets the axis type before any JSON is applied. Each numeric setter
 * sends the incoming value through a _NumberOrNullValidator and stores what the validator returns.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _ParallelAxisOption : _AxisOption, IParallelAxisOption
  {
    /// <summary>
    /// Passes null to the base so the base defaults are set first. The given JSON is then applied
    /// on top of them by _setOption.
    /// </summary>
    public _ParallelAxisOption(JsonElement? option = null, bool? strictMode = null) 
      : base(null, strictMode)
    {
      type = AxisType.parallel;
      if (option != null)
        _setOption(option.Value, strictMode);
    }
    private double? _xDirectionViewSize;
    [ToDeserialize(
      _JsonNumberConverter.Single.NotNullable, 
      _JsonNullConverter.Single.NotNullable
    )]
    [Validator(
      typeof(_NumberOrNullValidator),
      false,
      0,
      1,
      false,
      false,
      true,
      false
    )]
    public double? xDirectionViewSize
    {
      get { return _xDirectionViewSize; }
      set
      {
        // The validator is built with the same arguments as the Validator attribute above. Its
        // return value, not the raw input, is what gets stored.
        value = new _NumberOrNullValidator(
          false,
          0,
          1,
          false,
          false,
          true,
          false
        ).validate(value, nameof(xDirectionViewSize), this);
        if (_xDirectionViewSize != value)
          _xDirectionViewSize = value;
      }
    }
    private TitlePosition _titlePosition;
    [ToDeserialize(
      _JsonStringEnumConverter.Single.Nullable.Of<TitlePosition>(),
      _JsonNumberEnumConverter.Single.Nullable.Of<TitlePosition>()
    )]
    public TitlePosition titlePosition
    {
      get { return _titlePosition; }
      set { if (_titlePosition != value) _titlePosition = value; }
    }

    private double? _titleGap;
    [ToDeserialize(
      _JsonNumberConverter.Single.Nullable,
      _JsonNullConverter.Single.Nullable
    )]
    [Validator(
      typeof(_NumberOrNullValidator),
      true
    )]
    public double? titleGap
    {
      get { return _titleGap; }
      set
      {
        value = new _NumberOrNullValidator(
          true,
          null,
          null,
          false,
          false,
          false,
          false
        ).validate(value, nameof(titleGap), this);
        if (_titleGap != value)
          _titleGap = value;
      }
    }
  }
}
