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

        // The named pattern table stands nowhere in this tree: only "None" (no pattern paths), which
        // _OptionUtility reads, is registered.
        private void init()
        {
            pattern["None"] = new List<string>();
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
