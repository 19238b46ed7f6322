/*
 * Data label attached to a single rankflow node. It defaults to left-aligned text with its own
 * text fill and caps its measured width at the option's maxWidth. It lays itself out inside the
 * node's bounding rectangle through the shared rankflow label layout policy, then rotates the text
 * when the option gives an angle. It also exposes its text view and option through the rankflow
 * label interface.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _RankflowNodeDataLabelView
    /// </summary>
    /// <typeparam name="TPointView"></typeparam>
    /// <typeparam name="TOption"></typeparam>
    public class _RankflowNodeDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption>, IRankflowLabelView
        where TPointView : class, IRankflowNodeView
        where TOption : class, IRankflowPlotConfigTextOption
    {
        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ownerView"></param>
        /// <param name="content"></param>
        /// <param name="option"></param>
        public _RankflowNodeDataLabelView(
            TPointView ownerView,
            IDataLabelContent content,
            TOption option
        ) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// _getTextView
        /// </summary>
        public ITextView _getTextView()
        {
            return this._textView();
        }

        /// <summary>
        /// _getTextOption
        /// </summary>
        public IRankflowPlotConfigTextOption _getTextOption()
        {
            return this.__option;
        }

        #endregion

        #region protected method

        /// <summary>
        /// _hAlign
        /// </summary>
        /// <returns></returns>
        protected override HAlign _hAlign(){
            return HAlign.Left;
        }

        /// <summary>
        /// _createDefaultStyle
        /// </summary>
        /// <returns></returns>
        protected override IStyle _createDefaultStyle()
        {
            // Starts from the base default style and overrides only the text fill.
            var style = base._createDefaultStyle();
            style.textFill = "#666666";
            return style;
        }

        #endregion

        #region override method

        /// <summary>
        /// _measure
        /// </summary>
        /// <param name="render"></param>
        /// <param name="suggestedSize"></param>
        /// <returns></returns>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();
            // __option is read without a null check, so this view requires a non-null option. A
            // null maxWidth leaves the suggested width as it is.
            var maxWidth = __option.maxWidth;
            if (maxWidth != null)
            {
                size.width = TypeScript.Math.min(size.width, maxWidth.Value);
            }
            return base._measure(render, size);
        }
        #endregion

        #region	_layoutContent

        /// <summary>
        /// _layoutContent
        /// </summary>
        /// <param name="render"></param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Nothing is laid out or rotated for a hidden node.
            if (!_pointView._isVisible()) { return; };
            // The label is measured against a fixed 30 by 30 suggestion, not the node's rectangle.
            // With maxWidth 20, the width is first narrowed to min(30, 20) = 20.
            var labelSize = _measure(render, DrawingFactory.buildSize(30, 30))._size;
            var angle = __option.angle;
            //调整节点文字的排版
            _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, _pointView._getBoundingRectangle(), context, this, labelSize);
            // Rotation runs only after layout. The angle is converted from degrees to radians, so
            // 90 becomes about 1.571, and the text is placed at the center of the rectangle the
            // layout produced.
            if (angle != null)
            {
                angle = _Utility._degreeToRadian(angle.Value);
                _setTextAngle(angle);
                _setTextLocation(_textView()._getRectangle().center);
            }
        }

        #endregion
    }
}
