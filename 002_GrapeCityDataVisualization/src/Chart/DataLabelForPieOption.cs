/*
 * Three clone makers copy pie data label options: one for the connecting line, one for the whole
 * label option and one for the label shape. Each one first uses the source's own clone() when the
 * source implements ICloneable for that interface. Otherwise it builds a new concrete option with
 * no JSON, passing strict mode along when the source exposes it. It then seeds that option with
 * the source's raw option through _setOption and copies the properties one by one. Nested options
 * go through their own makers' shared instances, and nested lists are rebuilt.
 */
namespace GrapeCity.DataVisualization.Chart
{

using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


public class _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieConnectingLineOption>
{
    public IRoundLayoutDataLabelForPieConnectingLineOption _cloneOf(IRoundLayoutDataLabelForPieConnectingLineOption other)
    {
        if (other is ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>)
        {
            return ((ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>)other).clone();
        }

        // When the source does not implement IOptionStrictMode, strict mode is passed to the
        // constructor as null rather than as false.
        var strictMode = other is IOptionStrictMode ? (bool?)((IOptionStrictMode)other)._strictMode : null;

        JsonElement? json = null;
        var result = new _RoundLayoutDataLabelForPieConnectingLineOption(json, strictMode);
        // The raw option is applied first and the property assignments come after it, so the
        // assignments are the last values written to the result.
        result._setOption(other.option());
        result.strokeOpacity = other.strokeOpacity;
        // The stroke color goes through the shared color maker, and a null stroke stays null.
        result.stroke = other.stroke != null ? _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke) : null;
        result.strokeWidth = other.strokeWidth;
        result.strokeDasharray = other.strokeDasharray;
        result.length = other.length;
        result.length2 = other.length2;

        return result;
    }

    /// <summary>
    /// This is a shared instance with no fields, used by the label option maker's _copy for the
    /// connecting line style.
    /// </summary>
    public static readonly _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker _defaultCloneMarker = new _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker();
}

public class _RoundLayoutDataLabelForPieOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieOption>
{
    public IRoundLayoutDataLabelForPieOption _cloneOf(IRoundLayoutDataLabelForPieOption other)
    {
        if (other is ICloneable<IRoundLayoutDataLabelForPieOption>)
        {
            return ((ICloneable<IRoundLayoutDataLabelForPieOption>)other).clone();
        }

        // This follows the same strict mode rule as the connecting-line maker: null when the
        // source does not expose it.
        var strictMode = other is IOptionStrictMode ? (bool?)((IOptionStrictMode)other)._strictMode : null;

        JsonElement? json = null;
        var result = new _RoundLayoutDataLabelForPieOption(json, strictMode);
        result._setOption(other.option());

        // Copying is split into _copy so that the base data label properties and the pie-specific
        // ones are written in a fixed order.
        this._copy(other, result);

        return result;
    }

    /// <summary>
    /// Copies from a into b. The base data label properties are copied first through the shared
    /// data label maker, and then the three pie fields are set, so these are written last.
    /// </summary>
    private void _copy(IRoundLayoutDataLabelForPieOption a, IRoundLayoutDataLabelForPieOption b)
    {
        _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);
        b.hideOverlap = a.hideOverlap;
        // The shape and the connecting line style are each cloned through their maker's shared
        // instance, and null values stay null.
        b.shape = a.shape != null ? _RoundLayoutDataLabelForPieShapeOptionCloneMarker._defaultCloneMarker._cloneOf(a.shape) : null;
        b.connectingLineStyle = a.connectingLineStyle != null ? _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker._defaultCloneMarker._cloneOf(a.connectingLineStyle) : null;
    }
}

public class _RoundLayoutDataLabelForPieShapeOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieShapeOption>
{
    public IRoundLayoutDataLabelForPieShapeOption _cloneOf(IRoundLayoutDataLabelForPieShapeOption other)
    {
        if (other is ICloneable<IRoundLayoutDataLabelForPieShapeOption>)
        {
            return ((ICloneable<IRoundLayoutDataLabelForPieShapeOption>)other).clone();
        }

        var strictMode = other is IOptionStrictMode ? (bool?)((IOptionStrictMode)other)._strictMode : null;

        JsonElement? json = null;
        var result = new _RoundLayoutDataLabelForPieShapeOption(json, strictMode);

        result._setOption(other.option());
        result.content = other.content;

        {
            // A fresh list is built so the result does not hold the source's list object. A null
            // source list stays null rather than becoming empty, and the elements are appended in
            // their original order.
            List<double> value = null;
            if (other.labelCenter != null)
            {
                value = new List<double>();
                foreach (var item in other.labelCenter)
                {
                    value.push(item);
                }
            }
            result.labelCenter = value;
        }
        {
            // The same rule applies to shapeScale: a new list with the same elements, or null when
            // the source has none.
            List<double> value = null;
            if (other.shapeScale != null)
            {
                value = new List<double>();
                foreach (var item in other.shapeScale)
                {
                    value.push(item);
                }
            }
            result.shapeScale = value;
        }

        return result;
    }

    /// <summary>
    /// This is the shared instance, with no fields, that _copy uses for the shape.
    /// </summary>
    public static readonly _RoundLayoutDataLabelForPieShapeOptionCloneMarker _defaultCloneMarker = new _RoundLayoutDataLabelForPieShapeOptionCloneMarker();
}

}
