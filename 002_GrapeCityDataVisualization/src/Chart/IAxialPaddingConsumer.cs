/*
 * Declares an IQueryInterface that reports the blank space left by axis layout as x and y padding
 * lists of doubles. It also offers _preparePadding, which takes an IRender.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxialPaddingConsumer : IQueryInterface
    {
        /// <summary>
        /// 轴线性布局后，将会生成影响展示内容的空白，如x轴的标签旋转后高度增加，则会生成下方的空白
        /// _xPaddingRange用于描述空白的范围，list一般情况下应当是长度为2的数组，第一项为负值代表左方，第二项为正值代表右方，均以0点为起始点
        /// 如存在负数，将以0为起始点进行平滑
        /// </summary>
        List<double> _xRangePadding();

        /// <summary>
        /// Returns the vertical padding as a List&lt;double&gt;.
        /// </summary>
        List<double> _yRangePadding();

        void _preparePadding(IRender render);
    }
}
