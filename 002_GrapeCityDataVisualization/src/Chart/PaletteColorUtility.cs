/*
 * Maps a palette name to its list of color strings through one chain of exact string comparisons,
 * building a fresh list on every call. The class holds no state, so calls need no setup and can
 * come in any order. Names that match nothing, null included, fall through to an empty list
 * instead of raising an error.
 */
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds only a constant and a static lookup, so nothing in it depends on an instance.
    /// </summary>
    public class PaletteColorUtility
    {
        // Name of the preset palette an empty palette string stands for: the first (default) Palette member,
        // which names the first (general-purpose) palette of the table below.
        public const string DefaultPaletteName = nameof(GrapeCity.DataVisualization.Options.Palette.Standard);

        /// <summary>
        /// Tests the name against each branch from top to bottom and returns at the first match.
        /// Since every literal is distinct, at most one branch can apply. Comparison uses the
        /// ordinal, case-sensitive equality of ==, so "Ice" or "ice " does not match "ice". Each
        /// branch constructs a new List, so a caller may add, remove or reorder entries without
        /// changing what later calls return. Palettes hold either nine or six entries, so callers
        /// that cycle colors should wrap by the returned Count.
        /// </summary>
        public static List<string> getPaletteColors(string paletteName)
        {
            // Two names reach the same palette: the literal on the left, and DefaultPaletteName,
            // which nameof turns into the text "Standard" at compile time. For example,
            // getPaletteColors("Standard") returns the nine colors starting with "#f59a23". By
            // contrast, "standard" passes every branch unmatched and gets an empty list.
            if (paletteName == "閫氱敤" || paletteName == DefaultPaletteName)
            {
                return new List<string> { "#f59a23", "#40997a", "#45aecc", "#4888bc", "#a884c0", "#676c95", "#e89dab", "#f4b6c9", "#9d5977" };
            }
            // This key and the other non-ASCII keys are matched exactly as the literals are
            // written, so editing a literal changes which caller-supplied names select that
            // palette.
            if (paletteName == "鏄庝寒")
            {
                return new List<string> { "#f88e55", "#f8715c", "#306fb5", "#4395d6", "#4cb6c9", "#36b981", "#50b485", "#fcde0b", "#ffbb3b" };
            }
            if (paletteName == "绔嬩綋")
            {
                return new List<string> { "#e55512", "#fb8d05", "#47b19d", "#8fbb8b", "#c9b35b", "#4e7884", "#095373", "#e9776c", "#da4453" };
            }
            if (paletteName == "娓呭")
            {
                return new List<string> { "#c2d63f", "#7abadc", "#3a87d1", "#2d44d8", "#9437b0", "#623a94", "#e36561", "#c1272d", "#6c0d17" };
            }
            if (paletteName == "杈炬槑")
            {
                return new List<string> { "#f39e55", "#fbb86a", "#fcb318", "#f7a863", "#d79c49", "#827143", "#466c78", "#e7d5a8", "#f9eeb0" };
            }
            if (paletteName == "闃抽槼")
            {
                return new List<string> { "#fffb0a", "#fceb03", "#2186bd", "#3bbad8", "#86c1d7", "#fca400", "#ff8400", "#e94f24", "#b9261c" };
            }
            if (paletteName == "楂樻竻")
            {
                return new List<string> { "#ea5564", "#e5bc37", "#77bc65", "#10a69c", "#1194db", "#424949", "#684894", "#8d456e", "#1b1c1e" };
            }
            if (paletteName == "浠玛")
            {
                return new List<string> { "#f74a52", "#eeb33d", "#fdca42", "#ac7b2b", "#fceab1", "#3d7b7d", "#f9dc5c", "#598290", "#1a535c" };
            }
            // From here on the keys are ASCII identifiers in mixed case, and each still needs an
            // exact, case-sensitive match.
            if (paletteName == "nightvision")
            {
                return new List<string> { "#47c77c", "#68c557", "#90c546", "#b8bd40", "#c9952f", "#c46822", "#bd4411", "#a40000", "#7a0000" };
            }
            if (paletteName == "fragment")
            {
                return new List<string> { "#fd5f70", "#fa8060", "#f89257", "#f5d349", "#9fbf42", "#3a9c55", "#3c9c85", "#5a79ff", "#832371" };
            }
            if (paletteName == "candy")
            {
                return new List<string> { "#c5b4fa", "#f2b3b8", "#fbbed3", "#fbbed3", "#fbc4bf", "#f99153", "#fea665", "#fdc0a3", "#fce3d0" };
            }
            if (paletteName == "foliage")
            {
                return new List<string> { "#034121", "#1a6130", "#44834b", "#65a363", "#89c07e", "#aedc9b", "#aedc92", "#d5efca", "#ffffc0" };
            }
            if (paletteName == "lemonLime")
            {
                return new List<string> { "#09760e", "#33a434", "#63c34c", "#9be178", "#dcfbaf", "#c2cb91", "#b2de64", "#94a534", "#79821b" };
            }
            if (paletteName == "festival")
            {
                return new List<string> { "#eb2f61", "#fa8f26", "#daf01c", "#a3f01e", "#7f9449", "#38aaa1", "#3798c4", "#4262fa", "#7924b9" };
            }
            if (paletteName == "sunMoon")
            {
                return new List<string> { "#3df19a", "#79f090", "#b2ec94", "#ece8a2", "#f4c97e", "#eb9f70", "#c1442b", "#7e0d15", "#5b0b0d" };
            }
            if (paletteName == "ice")
            {
                return new List<string> { "#0e203b", "#1e3c5b", "#2e5d7f", "#3e7e9c", "#62b5c3", "#8ecfc2", "#afdfc8", "#cfece3", "#e6f3f0" };
            }
            if (paletteName == "glossy")
            {
                // From glossy onward each palette has six colors instead of nine. An index that is
                // valid for the earlier palettes, such as 8, would be out of range here unless it
                // is reduced modulo Count.
                return new List<string> { "#f74a52", "#eeb33d", "#fdca42", "#d79c49", "#a0814f", "#3d7b7d" };
            }
            if (paletteName == "modern")
            {
                return new List<string> { "#392f36", "#423e42", "#364047", "#26535c", "#108a99", "#0c7e8c" };
            }
            if (paletteName == "subdued")
            {
                return new List<string> { "#bd8a55", "#2fa8d7", "#3538c4", "#7537a9", "#de7fa1", "#e17a6a" };
            }
            if (paletteName == "colorPop")
            {
                return new List<string> { "#fe673d", "#0ab393", "#4890cb", "#15437a", "#2bbd8a", "#ec625d" };
            }
            if (paletteName == "stellar")
            {
                // Hex digits here and in pinkSlime are upper case while the other palettes use
                // lower case, so code that compares returned colors as text should ignore case.
                return new List<string> { "#EF476F", "#FFD166", "#FFD166", "#FFD166", "#06D6A0", "#118AB2" };
            }
            if (paletteName == "pinkSlime")
            {
                return new List<string> { "#FFD5E1", "#FFB4CF", "#FF91BB", "#FF5DA2", "#FF229D", "#C0037F" };
            }
            // From palette23 through palette39, the six entries are strings of the form
            // paletteNN_colorK rather than '#' hex codes. The method returns them unchanged
            // without resolving them to colors.
            if (paletteName == "palette23")
            {
                return new List<string> { "palette23_color1", "palette23_color2", "palette23_color3", "palette23_color4", "palette23_color5", "palette23_color6" };
            }
            if (paletteName == "palette24")
            {
                return new List<string> { "palette24_color1", "palette24_color2", "palette24_color3", "palette24_color4", "palette24_color5", "palette24_color6" };
            }
            if (paletteName == "palette25")
            {
                return new List<string> { "palette25_color1", "palette25_color2", "palette25_color3", "palette25_color4", "palette25_color5", "palette25_color6" };
            }
            if (paletteName == "palette26")
            {
                return new List<string> { "palette26_color1", "palette26_color2", "palette26_color3", "palette26_color4", "palette26_color5", "palette26_color6" };
            }
            if (paletteName == "palette27")
            {
                return new List<string> { "palette27_color1", "palette27_color2", "palette27_color3", "palette27_color4", "palette27_color5", "palette27_color6" };
            }
            if (paletteName == "palette28")
            {
                return new List<string> { "palette28_color1", "palette28_color2", "palette28_color3", "palette28_color4", "palette28_color5", "palette28_color6" };
            }
            if (paletteName == "palette29")
            {
                return new List<string> { "palette29_color1", "palette29_color2", "palette29_color3", "palette29_color4", "palette29_color5", "palette29_color6" };
            }
            if (paletteName == "palette30")
            {
                return new List<string> { "palette30_color1", "palette30_color2", "palette30_color3", "palette30_color4", "palette30_color5", "palette30_color6" };
            }
            if (paletteName == "palette31")
            {
                return new List<string> { "palette31_color1", "palette31_color2", "palette31_color3", "palette31_color4", "palette31_color5", "palette31_color6" };
            }
            if (paletteName == "palette32")
            {
                return new List<string> { "palette32_color1", "palette32_color2", "palette32_color3", "palette32_color4", "palette32_color5", "palette32_color6" };
            }
            if (paletteName == "palette33")
            {
                return new List<string> { "palette33_color1", "palette33_color2", "palette33_color3", "palette33_color4", "palette33_color5", "palette33_color6" };
            }
            if (paletteName == "palette34")
            {
                return new List<string> { "palette34_color1", "palette34_color2", "palette34_color3", "palette34_color4", "palette34_color5", "palette34_color6" };
            }
            if (paletteName == "palette35")
            {
                return new List<string> { "palette35_color1", "palette35_color2", "palette35_color3", "palette35_color4", "palette35_color5", "palette35_color6" };
            }
            if (paletteName == "palette36")
            {
                return new List<string> { "palette36_color1", "palette36_color2", "palette36_color3", "palette36_color4", "palette36_color5", "palette36_color6" };
            }
            if (paletteName == "palette37")
            {
                return new List<string> { "palette37_color1", "palette37_color2", "palette37_color3", "palette37_color4", "palette37_color5", "palette37_color6" };
            }
            if (paletteName == "palette38")
            {
                return new List<string> { "palette38_color1", "palette38_color2", "palette38_color3", "palette38_color4", "palette38_color5", "palette38_color6" };
            }
            if (paletteName == "palette39")
            {
                return new List<string> { "palette39_color1", "palette39_color2", "palette39_color3", "palette39_color4", "palette39_color5", "palette39_color6" };
            }
            // Reached for null, empty, misspelled or differently cased names. Indexing into the
            // returned list without first checking Count throws ArgumentOutOfRangeException.
            return new List<string>();
        }
    }
}
