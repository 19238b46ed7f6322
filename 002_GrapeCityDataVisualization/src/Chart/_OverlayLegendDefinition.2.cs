/*
 * Defines an overlay legend whose symbols come from a given symbol view builder. It reports visual
 * type Override and legend type Overlay. It has no title, format or sort, and never merges with
 * another legend. Its legend option is looked up once, through the owning plot's pick policy, and
 * then cached.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /**
    *
    * @private 
    */
    public class _OverlayLegendDefinition : _BaseDefinition<IPlotDefinition>, IOverlayLegendDefinition
    {
        /// <summary>
        /// Starts null and is filled on the first _getLegendOption call.
        /// </summary>
        private ILegendOption _legendOption;

        private ILegendSymbolViewBuilder _legendSymbolViewBuilderValue;
        /**
        * @ignore
        */
        public ILegendSymbolViewBuilder _legendSymbolViewBuilder
        {
            get { return _legendSymbolViewBuilderValue; }
            private set { _legendSymbolViewBuilderValue = value; }
        }

        private LegendType _legendTypeValue;
        /**
        * @ignore
        */
        public LegendType _legendType
        {
            get { return _legendTypeValue; }
            private set { this._legendTypeValue = value; }
        }

        public _OverlayLegendDefinition(IPlotDefinition plotDefinition, ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(plotDefinition)
        {
            _legendSymbolViewBuilder = legendSymbolViewBuilder;
            _legendType = LegendType.Overlay;
        }

        public LegendVisualType _getVisualType()
        {
            return LegendVisualType.Override;
        }

        public string _getTitle()
        {
            return null;
        }

        public string _getFormat()
        {
            return null;
        }

        public ISortDefinition _getSortDefinition()
        {
            return null;
        }

        public ILegendOption _getLegendOption()
        {
            // After the first call the cached option is returned, so later lookups by the owner's
            // policy are not repeated.
            if (this._legendOption == null)
            {
                // 图例对象
                this._legendOption = _owner._getLegendOptionPickPolicy()._findLegendOption(_owner, _legendType);
                // When the pick policy finds no option for Overlay, an option built from two nulls
                // is used, so callers never get null.
                if (this._legendOption == null)
                {
                    this._legendOption = new _LegendOption(null, null);
                }
            }
            return this._legendOption;
        }

        public bool _canMergeWith(ILegendDefinition other)
        {
            return false;
        }

        public IPlotDefinition _getPlotDefinition()
        {
            return _owner;
        }
    }
}
