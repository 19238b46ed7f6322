/*
 * Label shape prototype that takes an angle and a junction layouter, and reads or sets its
 * BELROVANPosition through a single method.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRotatableLabelShapePrototype : ILabelShapePrototype
    {
        void _setAngle(double angle);

        void _setJunctionLayouter(IJunctionLayouter junctionlayouter);

        /// <summary>
        /// 获取或设置文本位置，可以传入null（或者什么都不传），那样的话就返回，不会设置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        BELROVANPosition _position(BELROVANPosition? value = null);
    }
}
