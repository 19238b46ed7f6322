/*
 * Acts as both the builder and the policy for overlay detail keys. The shared static instance
 * hands itself back as the policy, and the policy reports whether a detail value's key matches any
 * configured key. queryInterface lets callers look this object up by either of two builder
 * interface names.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultOverlayDetailKeyPolicyBuilder : IOverlayDetailKeyPolicyBuilder, IQueryInterface, IOverlayDetailKeyPolicy
    {
        public readonly static _DefaultOverlayDetailKeyPolicyBuilder _overlayDetailKeyPolicyBuilder = new _DefaultOverlayDetailKeyPolicyBuilder();

        public IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy()
        {
            return this;
        }

        /// <summary>
        /// Returns true at the first configured key that _OptionUtility._isDataEqualsConfigData
        /// matches against detailValue._key(). A null list, a null value or an empty list all give
        /// false.
        /// </summary>
        public bool _containsDetailKey(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> detailKeyCollection, IDetailValue detailValue)
        {
            do
            {
                if (!(detailKeyCollection != null))
                {
                    break;
                }
                if (!(detailValue != null))
                {
                    break;
                }
                for (var detailKeyItem = detailKeyCollection.GetEnumerator(); detailKeyItem.MoveNext();)
                {
                    if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), detailKeyItem.Current))
                    {
                        return true;
                    }
                }
            }
            while (false);
            return false;
        }

        /// <summary>
        /// Only the two builder names return this object; any other name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == (("IDetailKeyPolicyBuilder")))
            {
                return this;
            }
            if (name == (("IOverlayDetailKeyPolicyBuilder")))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
