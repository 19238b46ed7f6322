/*
 * Wraps one data label for a smart layout pass by taking a snapshot of its rectangle shape and
 * bounding box. Layout code can move the snapshot with translate while the total offset builds up.
 * update then applies that offset to the real label in one call and takes a new snapshot. The
 * expected order is: the constructor runs init, then any number of translate calls, then update.
 * visible is a plain flag kept here, while hidden reads and writes the label's own overlap state.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
  public class SmartLabelPack
  {
    private _BELROVANDataLabelFrame _label;//单个label

    public _BELROVANDataLabelFrame label
    {
      get { return _label; }
      set { _label = value; }
    }

    /// <summary>
    /// Running total of every dx and dy passed to translate since the last init, with x at index 0
    /// and y at index 1; update hands it to the label in one call.
    /// </summary>
    private List<double> _tempDeltaPosition;
    private _RectangleShape _shape;
    private IRectangle _boundary;
    private IVector2d _velocity;
    private bool _visibility;

    public IVector2d velocity
    {
      get { return _velocity; }
      set { _velocity = value; }
    }

    public bool visible
    {
      get { return _visibility; }
      set
      {
        _visibility = value;
      }
    }

    public SmartLabelPack(_BELROVANDataLabelFrame label)
    {
      visible = true;
      this.label = label;
      this.init();
    }

    public bool hidden
    {
      get
      {
        // A label with no overlap value counts as not hidden.
        if (label._getOverlap().HasValue)
        {
          return label._getOverlap().Value;
        }
        else
        {
          return false;
        }
      }
      set { label._setOverlap(value); }
    }

    public void init()
    {
      _RectangleShape shape = label._rectangleShape();
      if (shape != null)
      {
        // The shape is cloned so that translate moves a copy while layout is being tried, not the
        // label's own shape.
        this._shape = shape.clone() as _RectangleShape;
      }
      else
      {
        this._shape = null;
      }
      this._boundary = label._getBoundingRectangle();

      // init resets the total, so update's call to init starts the next round from zero offset.
      this._tempDeltaPosition = new List<double> { 0, 0 };

      this.velocity = _Vector2dFactory._buildVector(0, 0);
    }

    public IRectangle box()
    {
      return _boundary;
    }

    public _RectangleShape shape()
    {
      return this._shape;
    }

    public IPoint position()
    {
      if (_boundary != null)
      {
        return _boundary.center;
      }
      return null;
    }

    public IPoint lineStart()
    {
      return label._lineStart();
    }

    public void translate(double dx, double dy)
    {
      // For example, translate(3, 0) followed by translate(-1, 2) leaves the total at (2, 2). That
      // is the single move update later applies.
      _tempDeltaPosition[0] += dx;
      _tempDeltaPosition[1] += dy;
      if (_boundary != null)
      {
        _boundary.left += dx;
        _boundary.top += dy;
      }
      if (_shape != null)
      {
        _shape._translate(dx, dy);
      }
    }

    public void update()
    {
      // The label is moved only if there is a net offset. Either way, init then takes the snapshot
      // again from the label, replacing the moved copy.
      if (this._tempDeltaPosition[0] != 0 || this._tempDeltaPosition[1] != 0)
      {
        this.label._translate(this._tempDeltaPosition[0], this._tempDeltaPosition[1]);
      }
      
      this.init();
    }
  }
}
