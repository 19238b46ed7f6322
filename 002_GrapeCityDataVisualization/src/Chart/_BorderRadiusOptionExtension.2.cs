/*
 * Expands border-radius input into four per-corner value options. _parseString splits trimmed text
 * on single spaces and spreads one to four tokens across the corners in CSS shorthand fashion,
 * then parses each corner into a pixel or percentage value. _parseNumber parses one number and
 * puts that single value on every corner of a new _BorderRadiusValueOption. The two methods share
 * no state.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BorderRadiusOptionExtension
    {
        /// <summary>
        /// Returns a four-item list in the order top-left, top-right, bottom-left, bottom-right,
        /// which differs from the tl, tr, br, bl order in which tokens are read.
        /// </summary>
        public static List<IValueOption> _parseString(string str)
        {
            var arr = str.trim().split(" ");
            // Token counts above four match no branch below, so every corner keeps this initial
            // value and is parsed from it.
            string tl, tr, br, bl;
            tl = tr = br = bl = "";
            if (arr != null && arr.Count > 0) {
                if (arr.Count == 1) {
                    string tmp = arr.get(0);
                    tl = tmp;
                    tr = tmp;
                    br = tmp;
                    bl = tmp;
                }
                else if (arr.Count == 2) {
                    // Two tokens pair diagonal corners: "4px 8px" gives tl = br = 4px and tr = bl
                    // = 8px.
                    tl = br = arr.get(0);
                    tr = bl = arr.get(1);
                }
                else if (arr.Count == 3) {
                    // Three tokens put the middle one on both off-diagonal corners: "1 2 3" gives
                    // tl = 1, tr = bl = 2, br = 3.
                    tl = arr.get(0);
                    tr = bl = arr.get(1);
                    br = arr.get(2);
                }
                else if (arr.Count == 4) {
                    tl = arr.get(0);
                    tr = arr.get(1);
                    br = arr.get(2);
                    bl = arr.get(3);
                }
            }
            else {
                // A null or empty split result skips parsing and yields four nulls, keeping the
                // list length at four.
                return new List<IValueOption>() { null, null, null, null };
            }
            // Each corner is parsed on its own with no source JSON element and 0 as the last
            // argument.
            IValueOption tlValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(tl, default(JsonElement?), 0);
            IValueOption trValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(tr, default(JsonElement?), 0);
            IValueOption brValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(br, default(JsonElement?), 0);
            IValueOption blValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(bl, default(JsonElement?), 0);
            // Callers that index this list must use this order: index 2 is bottom-left and index 3
            // is bottom-right.
            return new List<IValueOption>() { tlValue, trValue, blValue, brValue };
        }
        public static IBorderRadiusValueOption _parseNumber(double num, IJsonDeserializerContext settings)
        {
            // Strict mode comes from the deserializer settings, so settings must not be null.
            _BorderRadiusValueOption ret = new _BorderRadiusValueOption(default(JsonElement?), settings._strictMode);
            IValueOption leftValue = _ValueOptionExtension._parseNumberPixelPercentageValueOption(num, default(JsonElement?));

            // If the number cannot be parsed, the corners stay as the constructor left them.
            // Otherwise the same value object is shared by all four corners.
            if (leftValue != null) {
                ret.topLeft = leftValue;
                ret.topRight = leftValue;
                ret.bottomLeft = leftValue;
                ret.bottomRight = leftValue;
            }
            return ret;
        }
    }
}
