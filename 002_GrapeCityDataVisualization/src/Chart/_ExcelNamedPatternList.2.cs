using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _ExcelNamedPatternList
    {
        private _ExcelNamedPatternList()
        {
            pattern = new Dictionary<string, List<string>>();
            init();
        }

        public static readonly _ExcelNamedPatternList defaultExcelPattern = new _ExcelNamedPatternList();

        private Dictionary<string, List<string>> _;

        public Dictionary<string, List<string>> pattern
        {
            get
            {
                return _;
            }
            set
            {
                _ = value;
            }
        }
    }
}
