/*
 * Maps a palette name to an ordered list of hex color strings in "#RRGGBB" form, using one static
 * lookup with no shared state. The name is matched against 39 fixed names, and the colors for the
 * matching case are built into a fresh list on each call. Each named palette yields either nine or
 * six entries, and any other name yields an empty list instead of an error. Callers therefore need
 * no setup or call order, but must handle both list lengths and the empty case.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds no fields or instance state, so the static method below is the only thing it offers
    /// and may be called from anywhere without creating an instance.
    /// </summary>
    public class PaletteColorUtility
    {
        /// <summary>
        /// Returns a new List&lt;string&gt; on every call, so a caller may add, remove or reorder
        /// entries without affecting later lookups or other callers; the cost is one allocation per
        /// call.
        /// </summary>
        public static List<string> getPaletteColors(string paletteName)
        {
            // Matching uses C# string switch semantics, which are ordinal and case-sensitive:
            // "Default" matches, but "default" or " Default" falls through to the empty list. A
            // null name also reaches the default branch, because no case here is null.
            switch (paletteName)
            {
                case "Default":
                    // The first sixteen palettes, from Default through Magenta, carry nine colors
                    // each; for example, index 8 of Default is "#F9E999", the last valid position.
                    return new List<string> { "#0081B3", "#F9E200", "#F1560A", "#D00000", "#9ABAD8", "#245379", "#F04125", "#27AA77", "#F9E999" };
                case "Contrast":
                    return new List<string> { "#FCB603", "#009C75", "#19599C", "#B2134C", "#F57600", "#6DA700", "#FF4230", "#4D00A8", "#3E393A" };
                case "Ice":
                    return new List<string> { "#513B7A", "#6ADCF9", "#528AEE", "#3297E2", "#238CC8", "#1D5894", "#0E4782", "#043442", "#00334B" };
                case "Pastel":
                    return new List<string> { "#F38397", "#856DA4", "#7081B9", "#7F9FB9", "#A2B9A5", "#C1DC9C", "#EABB92", "#D69496", "#93616F" };
                case "Module":
                    return new List<string> { "#E23C28", "#2C7AA9", "#63A335", "#AE7BB0", "#F6B93B", "#77B8FB", "#119107", "#F470D7", "#7EEFE6" };
                case "Earth":
                    return new List<string> { "#BC3728", "#5DAE22", "#D09E1C", "#70625F", "#7A93AD", "#BDCCD3", "#FAC6BF", "#DFE89F", "#D3C0B3" };
                case "Spice":
                    return new List<string> { "#14B7D1", "#28ABC5", "#179AB1", "#168195", "#2C7097", "#443C83", "#AC373B", "#EC712E", "#FFA000" };
                case "Prairie":
                    return new List<string> { "#F03E3E", "#F76707", "#F59F0D", "#34A74C", "#00A69B", "#14AE5C", "#A32626", "#DA5400", "#D68F08" };
                case "Autumn":
                    return new List<string> { "#4C0343", "#720C65", "#7233A8", "#A20563", "#F52629", "#FF3E02", "#E25A22", "#E68106", "#F69D07" };
                case "Retro":
                    return new List<string> { "#DDA03F", "#8AA88D", "#C25F1D", "#A2418D", "#9CC7D4", "#64B6AC", "#30718C", "#DB384C", "#911212" };
                case "Cocktail":
                    return new List<string> { "#DB3E00", "#6B01F1", "#00823C", "#8A5010", "#7027FE", "#007BC9", "#1A8095", "#149885", "#00AC69" };
                case "Cosmopolitan":
                    // Palettes are independent tables, so the same color can appear in more than
                    // one of them; "#93616F" closes both Pastel and Cosmopolitan, and "#911212"
                    // closes both Retro and Magenta.
                    return new List<string> { "#B02999", "#5A108D", "#575757", "#A70A5C", "#7C1872", "#D31737", "#9A0B19", "#E80059", "#93616F" };
                case "Coastal":
                    return new List<string> { "#567CF9", "#498BD3", "#6199A4", "#8B9C7D", "#BB98E2", "#B391AC", "#D895B2", "#7F8C91", "#56A3DA" };
                case "Dessert":
                    return new List<string> { "#F94F46", "#FFA000", "#00A2CC", "#8640A6", "#FF8940", "#9DB745", "#CC90BE", "#24C3EA", "#FFBE2C" };
                case "Dimgray":
                    return new List<string> { "#252625", "#5A5B5A", "#787776", "#616060", "#8F939B", "#595A58", "#2E2E2D", "#555554", "#887F82" };
                case "Magenta":
                    return new List<string> { "#6D4EC8", "#4E79C8", "#477BA5", "#7F8284", "#A95AA1", "#E72C7C", "#BF0A3B", "#CC0000", "#911212" };
                case "Foxfire":
                    // From Foxfire to the end of the switch, every palette has six colors rather
                    // than nine. Code that indexes by position must bound the index by Count:
                    // index 7 is valid for Default but throws ArgumentOutOfRangeException on
                    // Foxfire's list.
                    return new List<string> { "#565657", "#4E4E4E", "#3B3A44", "#A6A5A7", "#7F2854", "#95355E" };
                case "Coffee":
                    return new List<string> { "#43291F", "#51402E", "#545119", "#212223", "#524F4F", "#68524C" };
                case "Sunset":
                    return new List<string> { "#4D4C4C", "#7C3231", "#A23D32", "#B5483A", "#AB7B34", "#C57D1C" };
                case "Beach":
                    return new List<string> { "#FFCC00", "#F88100", "#01A1CE", "#00CCFF", "#99CD88", "#05AC99" };
                case "Jewelry":
                    return new List<string> { "#522A62", "#CB1B83", "#043BBC", "#DD008B", "#FF2978", "#0094AA" };
                case "Feminine":
                    return new List<string> { "#F5B3B6", "#F4ADBF", "#EE9BCA", "#C6CBF3", "#C2D5F8", "#EDC9E9" };
                case "Mountain":
                    return new List<string> { "#862F23", "#A13D32", "#AF4234", "#B18A33", "#C19B3F", "#DAAD5A" };
                case "Tidepool":
                    return new List<string> { "#FF6950", "#A36BFF", "#648EFF", "#3C85FF", "#3499FF", "#6E61CD" };
                case "Tropical":
                    return new List<string> { "#FE3A34", "#FF6D21", "#169220", "#1CCFFF", "#529EFF", "#719A93" };
                case "Artisanal":
                    return new List<string> { "#5D5D5E", "#5353EB", "#53BD20", "#A9D313", "#535AFD", "#E877FF" };
                case "Twilight":
                    return new List<string> { "#4C77BC", "#3A61B6", "#4F5DA9", "#784888", "#992380", "#C40A54" };
                case "EcoTone":
                    return new List<string> { "#FFBE2C", "#FF8940", "#FF6043", "#F84649", "#94D7D6", "#24C3EA" };
                case "Metropolitan":
                    return new List<string> { "#9CC7D4", "#47BDDB", "#00A2CC", "#00AC69", "#2BB10F", "#DB3E00" };
                case "Adventures":
                    return new List<string> { "#ED4928", "#FF8940", "#FFBE2C", "#05ABC3", "#2275AE", "#6E89E2" };
                case "Classified":
                    return new List<string> { "#67676B", "#9E9DA2", "#C7B561", "#988200", "#6B5D00", "#373C38" };
                case "Jade":
                    return new List<string> { "#009A81", "#00B181", "#2FB518", "#A9D305", "#164F74", "#2E9BCF" };
                case "Coral":
                    return new List<string> { "#FF6354", "#FF943D", "#FFBA46", "#BBAA9C", "#9E7462", "#C6AA75" };
                case "Flamingo":
                    return new List<string> { "#492462", "#72147C", "#442AA9", "#B70A5E", "#D30B7B", "#E4006C" };
                case "Serengeti":
                    return new List<string> { "#EB4D39", "#F45D21", "#F89A00", "#55B041", "#4E9A45", "#457A0F" };
                case "Metallic":
                    return new List<string> { "#4D4D4F", "#7F7B7F", "#CABE78", "#C2AD4D", "#817637", "#828485" };
                case "Mineral":
                    return new List<string> { "#562E00", "#D38E4C", "#A03619", "#0D4860", "#177A7D", "#009EA0" };
                case "Rosette":
                    return new List<string> { "#AA7A68", "#BC5817", "#C25022", "#7D5B39", "#C7C8C8", "#BA9847" };
                case "Charcoal":
                    return new List<string> { "#BF0A3B", "#9E3B36", "#977D36", "#657D36", "#3D7964", "#385B7A" };
                // An unknown, misspelled or null name returns an empty list, not null, so a caller
                // can test Count == 0 to detect a missing palette; taking any element by index
                // from this list throws.
                default:
                    return new List<string>();
            }
        }
    }
}
