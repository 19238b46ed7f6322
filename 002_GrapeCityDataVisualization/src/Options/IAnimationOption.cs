/*
 * Configures animation by mode, easing curve, delays before and after, and a staggering flag,
 * beside a nullable duration.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAnimationOption : IOption
    {
        AnimationMode mode { get; set; }
        /// <summary>
        /// 动画持续时间, 单位：ms
        /// 如果未设置animation或duration则不产生动画
        /// </summary>
        double? duration { get; set; }
        AnimationEasing easing { get; set; }
        double startDelay { get; set; }
        double endDelay { get; set; }
        bool staggering { get; set; }
    }
}
