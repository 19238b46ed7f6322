/*
 * Holds a plot's data label option and its owner plot, and hands both to callers. Each subclass
 * supplies how the option is cloned and which container view draws the labels. The clone maker is
 * built once, on the first clone request.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataLabelDefinition<TOwnerDefinition, TOption> : _BaseDefinition<TOwnerDefinition>, IDataLabelDefinition
        where TOwnerDefinition : class, IPlotDefinition
        where TOption : IDataLabelOption
    {
        private ICloneMaker<TOption> _dataLabelOptionCloneMarker;
        protected readonly TOption _option;
        public _BaseDataLabelDefinition(TOwnerDefinition owner, TOption option)
            : base(owner)
        {
            _option = option;
        }

        /// <summary>
        /// Lazily creates the clone maker through the subclass hook and caches it in the field, so
        /// later clones reuse the same instance.
        /// </summary>
        private ICloneMaker<TOption> _getDataLabelOptionCloneMarker()
        {
            if (_dataLabelOptionCloneMarker == null)
            {
                _dataLabelOptionCloneMarker = _createDataLabelOptionCloneMarker();
            }
            return this._dataLabelOptionCloneMarker;
        }

        protected abstract ICloneMaker<TOption> _createDataLabelOptionCloneMarker();

        public IDataLabelOption _getDataLabelOption()
        {
            return _option;
        }

        public IDataLabelOption _cloneOfDataLabelOption()
        {
            return this._getDataLabelOptionCloneMarker()._cloneOf(_option);
        }

        /// <summary>
        /// The owner must also implement IWithDvConfigOption; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public IConfigOption _getDvConfigOption() {
            return ((IWithDvConfigOption)_owner)._getDvConfigOption();
        }

        public IPlotDefinition _getPlotDefinition()
        {
            return _owner;
        }

        public abstract IDataLabelContainerView _buildLabelContainerView(IPlotView plotView);
    }
}
