/*
 * Defines a custom legend built from user-supplied legend items and an optional sort, with an
 * itemized custom-value data model. _canMergeWith allows two custom legends to merge only when
 * every check passes. Both must belong to the same plot. Their sort definitions must both be null
 * or be equal. Their item lists must match title and rule type position by position.
 */
using System;
using System.Linq;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
    * @hidden
    * @private
    */
    public class _CustomEncodingLegendDefinition : _BaseEncodingLegendDefinition<ICustomLegendEncodingDefinition>, ICustomEncodingLegendDefinition
    {
        public _CustomEncodingLegendDefinition(IPlotDefinition plotDefinition, ICustomLegendEncodingDefinition encodingDefinition) : base(
             plotDefinition,
             LegendType.Custom,
             LegendVisualType.Query,
             encodingDefinition)
        {
        }

        /**
        * @ignore
        */
        public ICustomLegendEncodingDefinition _getCustomLegendEncodingDefinition()
        {
            return _encodingDefinition;
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _CustomValueDataPointItemizedLegendDataModel(this);
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
                return false;

            // The plots are compared by reference, so legends from two different plot definitions
            // never merge.
            if (_owner != definition._getPlotDefinition())
                return false;

            if (!(definition is ICustomEncodingLegendDefinition))
                return false;

            //Sort
            var legendEncodingDefinition1 = this._getCustomLegendEncodingDefinition();
            var customEncodingLegendDefinition2 = (definition as ICustomEncodingLegendDefinition)._getCustomLegendEncodingDefinition();

            // Sort rule: both null passes; both present passes only if equalsWith is true; one
            // null and one present fails.
            if (legendEncodingDefinition1._sortDefinition == null && customEncodingLegendDefinition2._sortDefinition == null)
            {
                //good
            }
            else if (legendEncodingDefinition1._sortDefinition != null && customEncodingLegendDefinition2._sortDefinition != null)
            {
                if (legendEncodingDefinition1._sortDefinition.equalsWith(customEncodingLegendDefinition2._sortDefinition))
                {
                    //good
                }
                else
                    return false;
            }
            else
                return false;

            // Lists of different lengths fail at once, before any item is compared.
            if (legendEncodingDefinition1._getCustomLegendItems().Count != customEncodingLegendDefinition2._getCustomLegendItems().Count)
                return false;
            // sameItem starts false, so two empty item lists skip the loop and the method returns
            // false.
            bool sameItem = false;
            for (int legendItemI = 0; legendItemI < legendEncodingDefinition1._getCustomLegendItems().Count; ++legendItemI)
            {
                // Items are compared by index, so the same items in a different order do not
                // merge. Example: [A,B] against [B,A] fails at index 0.
                if (legendEncodingDefinition1._getCustomLegendItems()[legendItemI].title == customEncodingLegendDefinition2._getCustomLegendItems()[legendItemI].title
                    && legendEncodingDefinition1._getCustomLegendItems()[legendItemI].ruleType == customEncodingLegendDefinition2._getCustomLegendItems()[legendItemI].ruleType)
                {
                    sameItem = true;
                    continue;
                }
                else
                {
                    sameItem = false;
                    break;
                }
            }

            return sameItem;
        }
    }
}
