/*
 * Gets an axis title's model by asking the title view for the IAxisTitleModel interface. It throws
 * a RuntimeError when the view returns null, so callers never receive a null title from that case.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisTitle : IAxisTitle, IQueryInterface
    {
        private readonly IAxisTitleView _axisTitleView;

        public _AxisTitle(IAxisTitleView axisTitleView)
        {
            this._axisTitleView = axisTitleView;
        }

        public IAxisTitleModel title()
        {
            var m = this._axisTitleView.queryInterface(nameof(IAxisTitleModel));
            if (m != null)
            {
                return m as IAxisTitleModel;
            }

            throw new RuntimeError(ErrorCode.Model_属性不存在);
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
