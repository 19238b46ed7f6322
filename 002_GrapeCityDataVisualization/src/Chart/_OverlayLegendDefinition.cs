/*
 * Defines an overlay legend for a plot: an itemized legend with no title, format or sort that
 * carries a symbol-view builder and the Overlay legend type. Its legend option is resolved on
 * first request through the owning plot's legend option pick policy and then cached. A new empty
 * option is used when the policy finds none. It never merges with another legend definition.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _OverlayLegendDefinition
    /// </summary>
    public class _OverlayLegendDefinition : _BaseDefinition<IPlotDefinition>, IOverlayLegendDefinition
    {
        /// <summary>
        /// Cache for _getLegendOption; it is null until the first call and non-null after it.
        /// </summary>
        private ILegendOption __legendOption;

        private ILegendSymbolViewBuilder __legendSymbolViewBuilder;

        /// <summary>
        /// _legendSymbolViewBuilder
        /// </summary>
        public ILegendSymbolViewBuilder _legendSymbolViewBuilder
        {
            get
            {
                return this.__legendSymbolViewBuilder;
            }

            private set
            {
                this.__legendSymbolViewBuilder = value;
            }
        }
        /// <summary>
        /// Always Overlay, set in the constructor, and used as the key when looking up the legend
        /// option.
        /// </summary>
        private LegendType __legendType;

        /// <summary>
        /// _legendType
        /// </summary>
        public LegendType _legendType
        {
            get
            {
                return this.__legendType;
            }

            private set
            {
                this.__legendType = value;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <param name="legendSymbolViewBuilder"></param>
        public _OverlayLegendDefinition(IPlotDefinition plotDefinition, ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(plotDefinition)
        {
            _legendSymbolViewBuilder = legendSymbolViewBuilder;
            _legendType = LegendType.Overlay;
        }

        /// <summary>
        /// _getVisualType
        /// </summary>
        /// <returns></returns>
        public _LegendVisualType _getVisualType()
        {
            return _LegendVisualType.Itemized;
        }

        /// <summary>
        /// _getTitle
        /// </summary>
        /// <returns></returns>
        public string _getTitle()
        {
            return null;
        }

        /// <summary>
        /// _getFormat
        /// </summary>
        /// <returns></returns>
        public string _getFormat()
        {
            return null;
        }

        /// <summary>
        /// _getSortDefinition
        /// </summary>
        /// <returns></returns>
        public ISortDefinition _getSortDefinition()
        {
            return null;
        }

        /// <summary>
        /// _getLegendOption
        /// </summary>
        /// <returns></returns>
        public GrapeCity.DataVisualization.Options.ILegendOption _getLegendOption()
        {
            // The lookup runs only once, so later calls return the cached option without asking
            // the owner again.
            if (__legendOption == null)
            {
                this.__legendOption = this._owner._getLegendOptionPickPolicy()._findLegendOption(this._owner, this._legendType);
                if (this.__legendOption == null)
                {
                    // Fallback built from an empty JSON element, so callers always receive a
                    // non-null option.
                    this.__legendOption = new _LegendOption(new JsonElement?(), null);
                }
            }

            return this.__legendOption;
        }

        /// <summary>
        /// _canMergeWith
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool _canMergeWith(ILegendDefinition other)
        {
            // Overlay legends always stay separate, whatever the other definition is.
            return false;
        }

        /// <summary>
        /// _getPlotDefinition
        /// </summary>
        /// <returns></returns>
        public IPlotDefinition _getPlotDefinition()
        {
            // The owning plot definition given to the constructor.
            return this._owner;
        }
    }
}
