namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 通用Picker标签。
    /// </summary>
    public class GeneralPointDataLabelFrame : _PointDataLabelFrame<ILabelShapePrototype> {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pointView"></param>
        /// <param name="lineOpion"></param>
        public GeneralPointDataLabelFrame(IPointView pointView, Options.IStyleOption lineOpion):base(pointView, lineOpion) {
        }
    }
}
