/*
 * Holds the data of one cartesian group: its x and y dimensions, the x encoding and y value
 * definitions, and the series and points that belong to it. The constructor creates both lists
 * empty, and the getters return those same list objects, so anything added through a getter is
 * seen by every later reader. Encoding definitions are not stored here but fetched from the owning
 * plot on each call.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _CartesianGroupData<TOwner> : _DataModel, ICartesianGroupData, IQueryInterface, IWithEncodingsDefinition<ICartesianEncodingsDefinition> where TOwner : class, ICartesianPlotData, IWithEncodingsDefinition<ICartesianEncodingsDefinition>
  {
    private List<ICartesianSeriesData> _seriesData;
    private readonly List<ICartesianPointData> _pointsData;
    private readonly IDimension _xDimension;
    private readonly IDimension _yDimension;
    private readonly IValueEncodingDefinition _valueDefinition;
    private readonly IEncodingDefinition xDefinition;
    protected readonly TOwner _owner;

    public _CartesianGroupData(TOwner owner, IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices)
      : base(dataSlices)
    {
      this._owner = owner;
      this._xDimension = xDimension;
      this._yDimension = yDimension;
      this._valueDefinition = valueDefinition;
      this.xDefinition = xDefinition;
      this._pointsData = new List<ICartesianPointData>();
      this._seriesData = new List<ICartesianSeriesData>();
    }

    public ICartesianEncodingsDefinition _getGenericEncodingsDefinition()
    {
      // Delegates to the owner each time, so a change in the owner's definition shows up here
      // without anything being refreshed.
      return _owner._getGenericEncodingsDefinition();
    }

    public ICartesianPlotData _getCartesianPlotData()
    {
      return (ICartesianPlotData) this._owner;
    }

    public List<ICartesianSeriesData> _getCartesianSeriesListData()
    {
      return this._seriesData;
    }

    /// <summary>
    /// Keeps only series whose _filtered flag is false, while the plain getter above still returns
    /// the filtered ones as well.
    /// </summary>
    public List<ICartesianSeriesData> _getCartesianFilteredSeriesListData()
    {
      return this._seriesData.filter<ICartesianSeriesData>((Func<ICartesianSeriesData, bool>) (a => !a._filtered));
    }

    public List<ICartesianPointData> _getCartesianPointsData()
    {
      return this._pointsData;
    }

    public IDimension _x()
    {
      return this._xDimension;
    }

    public IDimension _y()
    {
      return this._yDimension;
    }

    public IEncodingDefinition _xEncodingDefinition()
    {
      IEncodingDefinition encodingDefinition = this.xDefinition;
      if (encodingDefinition != null)
        return encodingDefinition;
      return (IEncodingDefinition) null;
    }

    public IValueEncodingDefinition _yValueDefinition()
    {
      return this._valueDefinition;
    }

    /// <summary>
    /// Returns null for every name, so a lookup through this group finds no interface.
    /// </summary>
    public IQueryInterface queryInterface(string name)
    {
      return (IQueryInterface) null;
    }
}
}
