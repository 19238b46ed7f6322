/*
 * Attachment agent for data labels on bars with swapped axes. Its filter admits a point only when
 * that point view reports swapped axes. The attach info places the anchor at the bar rectangle's
 * vertical center on the edge chosen by the Y axis direction, with horizontal and vertical vectors
 * and directions taken from the group view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 棒グラフ(入れ替え)用のアタッチメントエージェントです。
    /// </summary>
    /// <typeparam name="TPointView">IPointView</typeparam>
    public class _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : class, ICartesianPointView, IRectangleView
    {
        /// <summary>
        /// The point view given at construction; all attach info is computed from it.
        /// </summary>
        private readonly TPointView _pointView;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="pointView">IPointView</param>
        public _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent(TPointView pointView)
        {
            _pointView = pointView;
        }

        /// <summary>
        /// フィルタです。棒グラフ(入れ替え)か判定します。
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            //棒グラフ(入れ替え)かチェック
            return _pointView._getSwapAxes();
        }

        /// <summary>
        /// 棒グラフ(入れ替え)用のアタッチポイントを取得します。 データラベルが、ポイント内側に収まる仕様なので、Point P1 (right, Y)、P2(left, Y)で判定を行います。
        /// </summary>
        /// <param name="obj">objパラメータは、ポイントが対応するインスタンスへの参照を格納するために使用されます。 この値がnullの場合は、ポイントが非表示であることを意味します。</param>
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // The attach info always comes from the stored point view, whatever object is passed
            // in.
            return _getPointInfo(_pointView);
        }

        /// <summary>
        /// 棒グラフ(入れ替え)用のアタッチポイントを取得します。
        /// </summary>
        /// <param name="pointView"></param>
        protected _PointAttachInfo _getPointInfo(TPointView pointView)
        {
            // The anchor starts at the origin and then takes the rectangle's vertical center.
            var rect = _getRectangle(pointView);
            IPoint leftCenter = DrawingFactory.buildPoint(0, 0);
            leftCenter.y = rect.center.y;
            // When the Y axis scale is not reversed, the anchor sits on the rectangle's left edge;
            // when reversed, on its right edge. For a rectangle with left 40, right 120 and center
            // y 55, the anchor is (40, 55) normally and (120, 55) when reversed.
            if (!(pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView()._scaleModel._getReversed()))
            {
                //棒グラフ(入れ替え)用のアタッチポイントを取得します。
                leftCenter.x = rect.left;
            }
            else
            {
                leftCenter.x = rect.right;
            }
            // X and Y directions come from the cartesian group view, so they follow that group's
            // axis settings.
            var attachPosition = _AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
            // The info combines the anchor, a horizontal and a vertical vector, and the two
            // directions.
            var info = new _PointAttachInfo(leftCenter, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), attachPosition.xDir, attachPosition.yDir);

            return info;
        }
    }
}
