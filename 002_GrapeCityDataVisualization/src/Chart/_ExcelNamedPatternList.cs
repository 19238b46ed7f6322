/*
 * Exposes one shared instance whose pattern dictionary, mapping strings to string lists, starts
 * empty and is then passed through InitializePatterns.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _ExcelNamedPatternList
    {
        public Dictionary<string, List<string>> pattern { get; set; }

        /// <summary>
        /// Private, so code outside this class reaches patterns only through defaultExcelPattern.
        /// </summary>
        private _ExcelNamedPatternList()
        {
            this.pattern = new Dictionary<string, List<string>>();
            this.InitializePatterns();
        }

        /// <summary>
        /// Readonly fixes the reference, but the public pattern setter still lets callers replace
        /// or change the dictionary.
        /// </summary>
        public static readonly _ExcelNamedPatternList defaultExcelPattern = new _ExcelNamedPatternList();
    }
}
