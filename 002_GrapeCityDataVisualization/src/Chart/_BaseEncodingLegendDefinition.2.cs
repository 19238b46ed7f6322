/*
 * Base for legend definitions tied to one encoding of a plot. It stores the legend type, visual
 * type and encoding, and takes title, format and sort from the encoding. The legend option is
 * found lazily through the owner plot's pick policy and cached; if none matches, an empty option
 * is cached instead, so the lookup runs once. _canMergeWith is the first merge test that
 * subclasses extend, and _createDataModel is left to them.
 */
#pragma warning disable CS0008
using System;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.TypeScript;

    public abstract class _BaseEncodingLegendDefinition<TEncodingDefinition> : _BaseDefinition<IPlotDefinition>, IEncodingLegendDefinition where TEncodingDefinition : ILegendEncodingDefinition
    {
        /// <summary>
        /// Fixed at construction, but subclasses may override _getVisualType to adjust it, and
        /// merging uses that result.
        /// </summary>
        private readonly LegendVisualType _visualType;

        /// <summary>
        /// Null until the first _getLegendOption call; afterwards it holds either the found option
        /// or the empty fallback.
        /// </summary>
        private ILegendOption _legendOption;

        private TEncodingDefinition __encodingDefinition;

        public TEncodingDefinition _encodingDefinition
        {
            get
            {
                return this.__encodingDefinition;
            }

            private set
            {
                this.__encodingDefinition = value;
            }
        }

        private LegendType __legendType;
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

        public _BaseEncodingLegendDefinition(IPlotDefinition owner, LegendType legendType, LegendVisualType legendVisualType, TEncodingDefinition encodingDefinition) : base(owner)
        {
            this._legendType = legendType;

            this._visualType = legendVisualType;

            this._encodingDefinition = encodingDefinition;
        }

        public virtual LegendVisualType _getVisualType()
        {
            return this._visualType;
        }

        public virtual string _getTitle()
        {
            return this._encodingDefinition._label;
        }

        public virtual string _getFormat()
        {
            return this._encodingDefinition._format;
        }

        public virtual ISortDefinition _getSortDefinition()
        {
            return this._encodingDefinition._sortDefinition;
        }

        public virtual ILegendOption _getLegendOption()
        {
            if (this._legendOption == null)
            {
                // The lookup is keyed by the owning plot and this legend type, so a plot's color
                // and size legends can receive different options.
                this._legendOption = this._owner._getLegendOptionPickPolicy()._findLegendOption(this._owner, this._legendType);
                if (this._legendOption == null)
                {
                    // Empty option with no JSON and no flag, so callers always receive an option
                    // object and only need to check its members.
                    this._legendOption = new _LegendOption(default(JsonElement?), default(bool?));
                }
            }
            return this._legendOption;
        }

        public virtual bool _canMergeWith(ILegendDefinition definition)
        {
            // The same instance merges at once, without comparing visual types.
            if (this == definition)
            {
                return true;
            }

            // Legends with different visual types, such as itemized and linear, never merge.
            if (this._getVisualType() != definition._getVisualType())
            {
                return false;
            }

            if (!(definition is IEncodingLegendDefinition))
            {
                return false;
            }

            return true;
        }

        public abstract ILegendDataModel _createDataModel();

        public IPlotDefinition _getPlotDefinition()
        {
            return _owner;
        }
    }
}
