/*
 * Lets a caller test whether a detail value's key is in a configured key list. The class is
 * stateless and is its own builder, so the static instance, the builder method and queryInterface
 * all give back the same object.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _DefaultOverlayDetailKeyPolicyBuilder : IOverlayDetailKeyPolicyBuilder, 
    IQueryInterface, 
    IOverlayDetailKeyPolicy
{
    public static readonly _DefaultOverlayDetailKeyPolicyBuilder _overlayDetailKeyPolicyBuilder = new _DefaultOverlayDetailKeyPolicyBuilder();
    #region IOverlayDetailKeyPolicyBuilder 接口

    public IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy()
    {
        return this;
    }
    #endregion
    #region IOverlayDetailKeyPolicy 接口

    /// <summary>
    /// A null key list means no filter, so every value passes. An empty list matches nothing.
    /// Otherwise the first key that _isDataEqualsConfigData judges equal returns true.
    /// </summary>
    public bool _containsDetailKey(List<DataValueType> detailKeyCollection, IDetailValue detailValue)
    {
        if (detailKeyCollection == null) { return true; }
        if (detailValue == null) { return false; }
        foreach (var configDataKeyItem in detailKeyCollection)
        {
            if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), configDataKeyItem))
            {
                return true;
            }
        }

        return false;
    }
    #endregion
    #region IQueryInterface 接口

    /// <summary>
    /// Only the two policy interface names resolve. Any other name, including "IQueryInterface",
    /// returns null.
    /// </summary>
    public IQueryInterface queryInterface(string name)
    {
        if (name == "IOverlayDetailKeyPolicyBuilder")
        {
            return this;
        }

        if (name == "IOverlayDetailKeyPolicy")
        {
            return this;
        }

        return null;
    }
    #endregion
}
