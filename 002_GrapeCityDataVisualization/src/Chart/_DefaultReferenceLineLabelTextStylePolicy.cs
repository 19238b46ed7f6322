/*
 * Supplies the fallback text style for reference line labels: a style with nothing preset, with
 * only the configured text style option applied to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// 默认的参考线标签文本样式
    /// </summary>
    public class _DefaultReferenceLineLabelTextStylePolicy : IReferenceLineLabelTextStylePolicy
    {
        /// <summary>
        /// One shared instance; the policy keeps no state, so every caller can use it.
        /// </summary>
        public static readonly _DefaultReferenceLineLabelTextStylePolicy _defaultReferenceLineLabelTextStylePolicy = new _DefaultReferenceLineLabelTextStylePolicy();

        /// <summary>
        /// 获取文本样式
        /// </summary>
        /// <param name="textStyleOption">文本样式选项</param>
        /// <param name="referenceLineItem">参考线标签视图</param>
        /// <returns>文本样式</returns>
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem)
        {
            // Every style argument is null, so only what `_applyTextStyleOption` sets ends up on
            // the result; `referenceLineItem` is not used.
            var result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _OptionUtility._applyTextStyleOption(result, textStyleOption);
            return result;
        }
    }
}
