/*
 * Extends the cartesian group with what a mirrored pair of groups needs: the detail value of the
 * mirror dimension, a flag for which direction this half runs, and a reference to its twin group.
 * The twin starts as null and is attached later through _mirrorGroup. Setting it on one group does
 * not set it on the other, so both halves must be linked separately.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _CartesianMirrorGroupDataModel<TOwner> : _CartesianGroupData<TOwner>, ICartesianMirrorGroupData, ICartesianGroupData, IQueryInterface where TOwner : class, ICartesianPlotData, IWithEncodingsDefinition<ICartesianEncodingsDefinition>
  {
    private readonly IDetailValue _mirrorDimensionDetailValue;
    private readonly bool _forwardDirection;
    private ICartesianMirrorGroupData _twinMirrorGroup;

    public _CartesianMirrorGroupDataModel(TOwner owner, IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices, IDetailValue mirrorDetailValue, bool isForwardDirection)
      : base(owner, xDimension, yDimension, xDefinition, valueDefinition, dataSlices)
    {
      // Goes through the property setter and leaves the twin unset until the pair is wired up.
      this._mirrorGroup = (ICartesianMirrorGroupData) null;
      this._mirrorDimensionDetailValue = mirrorDetailValue;
      this._forwardDirection = isForwardDirection;
    }

    public ICartesianMirrorGroupData _mirrorGroup
    {
      get
      {
        return this._twinMirrorGroup;
      }
      set
      {
        this._twinMirrorGroup = value;
      }
    }

    public IDetailValue _mirrorDimension()
    {
      return this._mirrorDimensionDetailValue;
    }

    public bool _isForwardDirection()
    {
      return this._forwardDirection;
    }
}
}
