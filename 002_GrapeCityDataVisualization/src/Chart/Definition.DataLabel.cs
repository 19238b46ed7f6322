/*
 * Holds a data label option given at construction and hands it out either as the held instance or
 * as a copy. Copies go through a clone maker that each subclass supplies; it is built on the first
 * clone request and reused after that. Config lookups are passed on to the owning plot definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataLabelDefinition<TOption> : _BaseDefinition<IPlotDefinition>, IDataLabelDefinition, IWithOption<TOption> where TOption : class, IDataLabelOption
    {
        private ICloneMaker<TOption> _dataLabelOptionCloneMaker;

        protected readonly TOption _option;

        public _BaseDataLabelDefinition(IPlotDefinition owner, TOption option)
            : base(owner)
        {
            _option = option;
        }

        public TOption _getOption()
        {
            return _option;
        }

        protected abstract ICloneMaker<TOption> _createDataLabelOptionCloneMarker();

        private ICloneMaker<TOption> getLabelOptionCloneMaker()
        {
            if (_dataLabelOptionCloneMaker == null)
            {
                _dataLabelOptionCloneMaker = _createDataLabelOptionCloneMarker();
            }

            return _dataLabelOptionCloneMaker;
        }
        public abstract IDataLabelContainerView _buildLabelContainerView(IPlotView plotView);
        public IDataLabelOption _getDataLabelOption()
        {
            return _option;
        }

        /// <summary>
        /// Returns what the clone maker makes of _option, unlike _getOption and
        /// _getDataLabelOption, which return the held instance itself.
        /// </summary>
        public IDataLabelOption _cloneOfDataLabelOption()
        {
            return getLabelOptionCloneMaker()._cloneOf(_option);
        }

        public IConfigOption _getDvConfigOption()
        {
            return _owner._getDvConfigOption();
        }
    }
}
