/*
 * Describes a path annotation: drawing commands in path, plus stroke caps and joins, a fill rule,
 * a rotation angle and a width and height. The constructor fixes the type to FC.path, and its
 * setter cannot change it. The other properties take whatever JSON or callers set, and only path
 * goes through a validator.
 */
using System;
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _PathAnnotationOption : _AnnotationOverlayOption, IPathAnnotationOption
  {
    public _PathAnnotationOption(JsonElement? option = null, bool? strictMode = null) 
      :base(null, strictMode)
    {
      // __type is set before _setOption, so a type read from JSON cannot replace it, because the
      // setter below discards it.
      __type = FC.path;
      if (option != null)
        _setOption(option.Value, strictMode);
    }
#region type
    [ToDeserialize(
      _JsonStringConverter.Single.Nullable,
      _JsonNullConverter.Single.Nullable
    )]
    public override String type
    {
      get { return __type; }
      // Assignments are ignored, including those made during deserialization, so the annotation
      // keeps the type the constructor set.
      set { }
    }
    #endregion

    #region lineCap
    private LineCap _lineCap;
    [ToDeserialize(
      _JsonStringEnumConverter.Single.Nullable.Of<LineCap>(),
      _JsonNumberEnumConverter.Single.Nullable.Of<LineCap>()
    )]
    public LineCap lineCap 
    { 
      get => _lineCap; 
      set
      {
        if (_lineCap != value)
          _lineCap = value;
      }
    }
    #endregion
    #region lineJoin
    private LineJoin _lineJoin;
    [ToDeserialize(
      _JsonStringEnumConverter.Single.Nullable.Of<LineJoin>(),
      _JsonNumberEnumConverter.Single.Nullable.Of<LineJoin>()
    )]
    public LineJoin lineJoin 
    { 
      get => _lineJoin; 
      set
      {
        if (_lineJoin != value)
          _lineJoin = value;
      }
    }
    #endregion
    #region join
    private string _join;
    [ToDeserialize(
      _JsonStringConverter.Single.Nullable,
      _JsonNullConverter.Single.Nullable
    )]
    public string join
    {
      get => _join;
      set
      {
        if (_join != value)
          _join = value;
      }
    }
    #endregion
    #region fillType
    private PathFillType _fillType;
    [ToDeserialize(
      _JsonStringEnumConverter.Single.Nullable.Of<PathFillType>(),
      _JsonNumberEnumConverter.Single.Nullable.Of<PathFillType>()
    )]
    public PathFillType fillType
    {
      get => _fillType;
      set
      {
        if (_fillType != value)
          _fillType = value;
      }
    }
    #endregion
    #region path
    private List<string> _path;
    /// <summary>
    /// Accepts the path either as a JSON array of strings or as a single string, and both are read
    /// into a list of strings. A JSON null goes to the null converter.
    /// </summary>
    [ToDeserialize(
      typeof(_JsonArrayStringArrayConverter),
      false,
      typeof(_JsonStringStringArrayConverter),
      false,
      _JsonNullConverter.Single.NotNullable
    )]
    [Validator(
      typeof(_StringArrayValidator),
      false
    )]
    public List<string> path
    {
      get => _path;
      set
      {
        // The field is set to whatever the validator returns, so the stored list may not be the
        // instance the caller passed.
        value = new _StringArrayValidator(
          false,
          false,
          false,
          true,
          true
        ).validate(
          value, 
          nameof(path),
          this
        );
        if(_path != value)
          _path = value;
      }
    }
    #endregion
    #region angle
    private double? _angle;
    [ToDeserialize(
      _JsonNumberConverter.Single.Nullable,
      _JsonNullConverter.Single.Nullable
    )]
    public double? angle
    {
      get => _angle;
      set
      {
        if(_angle != value)
          _angle = value;
      }
    }
    #endregion
    /// <summary>
    /// Unlike angle, width and height are non-nullable doubles, so a size that was never set reads
    /// as 0.
    /// </summary>
    double _width;
    [ToDeserialize(_JsonNumberConverter.Single.Nullable)]
    public double width
    {
      get { return _width; }
      set { if (_width != value) _width = value; }
    }
    private double _height;
    
    [ToDeserialize(_JsonNumberConverter.Single.Nullable)]
    public double height
    {
      get { return _height; }
      set { if (_height != value) _height = value; }
    }
  }
}
