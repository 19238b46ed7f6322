/*
 * Common state and behaviour for legends driven by one encoding. The object keeps the owning plot
 * definition, the legend and visual types and the encoding definition. Title, format and sort come
 * straight from the encoding. The legend option is looked up once through the plot's pick policy
 * and then cached. Subclasses supply the data model and can tighten the merge rules.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseEncodingLegendDefinition<TEncodingDefinition>:
    _BaseDefinition<IPlotDefinition>
    , IEncodingLegendDefinition where TEncodingDefinition: class, ILegendEncodingDefinition
    {
        
        /// <summary>
        /// The value fixed at construction. `_getVisualType` returns it unless a subclass overrides
        /// that method.
        /// </summary>
        private readonly _LegendVisualType _legendVisualType;

        /// <summary>
        /// Filled on the first call to `_getLegendOption`. It is null until then.
        /// </summary>
        private ILegendOption _legendOption;

        private TEncodingDefinition _encodingDefinitionField;

        private LegendType _legendTypeField;

        public _BaseEncodingLegendDefinition(IPlotDefinition owner, LegendType legendType,
            _LegendVisualType legendVisualType,
            TEncodingDefinition encodingDefinition) : base(owner)
        {
            this._legendType = legendType;
            this._legendVisualType = legendVisualType;
            this._encodingDefinition = encodingDefinition;
        }

        public TEncodingDefinition _encodingDefinition
        {
            get => this._encodingDefinitionField;
            private set => this._encodingDefinitionField = value;
        }

        public LegendType _legendType
        {
            get => this._legendTypeField;
            private set => this._legendTypeField = value;
        }

        public virtual _LegendVisualType _getVisualType()
        {
            return this._legendVisualType;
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

        /// <summary>
        /// The lookup uses the owner's pick policy and this legend's type. If nothing is found, an
        /// empty `_LegendOption` is cached, so callers never get null and the lookup is not
        /// repeated.
        /// </summary>
        public virtual ILegendOption _getLegendOption()
        {
            if(this._legendOption is null)
            {
                this._legendOption = this._owner._getLegendOptionPickPolicy()._findLegendOption(this._owner, this._legendType);
                if(this._legendOption is null)
                {
                    this._legendOption = new _LegendOption(null, null);
                }
            }
            return this._legendOption;
        }

        /// <summary>
        /// The same instance always merges with itself, even before the visual types are compared.
        /// Otherwise both sides need equal visual types, and the other definition must be an
        /// encoding legend. Subclasses call this first and add their own checks.
        /// </summary>
        public virtual bool _canMergeWith(ILegendDefinition definition)
        {
            if (object.ReferenceEquals(this, definition))
            {
                return true;
            }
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

        public IPlotDefinition _getPlotDefinition() { 
            return this._owner; 
        }
    }

}
