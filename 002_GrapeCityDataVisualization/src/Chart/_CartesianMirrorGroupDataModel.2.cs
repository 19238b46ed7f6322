/*
 * Extends the Cartesian group data with a link to a paired mirror group, the detail value it
 * mirrors on, and a direction flag. The detail value and the direction are fixed when the object
 * is built. The mirror link starts null and stays null until some caller assigns it, so readers
 * must handle a missing partner.
 */
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.TypeScriptModel;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianMirrorGroupDataModel<TOwner> : _CartesianGroupData<TOwner>, ICartesianMirrorGroupData where TOwner : class, ICartesianPlotData, IWithEncodingsDefinition<ICartesianEncodingsDefinition>
    {
        public _CartesianMirrorGroupDataModel(TOwner owner, IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices, IDetailValue mirrorDetailValue, bool isForwardDirection) : base(owner, xDimension, yDimension, xDefinition, valueDefinition, dataSlices)
        {
            this._mirrorGroup = null;
            this._mirrorDetailValue = mirrorDetailValue;
            this._isForwardDirectionValue = isForwardDirection;
        }

        private ICartesianMirrorGroupData _mirrorGroupPrivate;

        private IDetailValue _mirrorDetailValue;

        /// <summary>
        /// Assigning here does not set the partner's link back, so pairing two groups takes an
        /// assignment on each side.
        /// </summary>
        public ICartesianMirrorGroupData _mirrorGroup
        {
            get => _mirrorGroupPrivate; set => _mirrorGroupPrivate = value;
        }

        private bool _isForwardDirectionValue;

        public IDetailValue _mirrorDimension() { return this._mirrorDetailValue; }
        public bool _isForwardDirection() { return this._isForwardDirectionValue; }
    }
}
