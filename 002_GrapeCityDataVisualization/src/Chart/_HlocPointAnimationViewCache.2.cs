/*
 * Caches the start and end points an HLOC point view needs for animation: one pair on the high-low
 * line, one pair for the open price and one pair for the close price. The constructor reads the
 * six points from the view. Each setter stores either null or the result of clone() on its
 * argument. _assign fills this cache from another HLOC cache through those setters, and equalsWith
 * compares the six points pair by pair. Start values hold where the animation begins, and end
 * values hold its target.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Hloc动画点视图的缓存。
    /// </summary>
    public class _HlocPointAnimationViewCache :
        _CartesianPointAnimationViewCache<IHlocPointView>,
        IHlocPointAnimationViewCache
    {
        #region 构造函数

        /// <summary>
        /// 初始化 <see cref="_HlocPointAnimationViewCache"/> 类的新实例。
        /// </summary>
        /// <param name="animationView">动画点视图。</param>
        public _HlocPointAnimationViewCache(IHlocPointView animationView)
            : base(animationView)
        {
            // Each view getter is called twice, once for the null check and once for the
            // conversion. A null point stays null and is never passed to
            // _DrawingUtility._buildPointFromReadOnlyPoint, so a view with no open point, for
            // example, yields a cache whose open fields are null.
            this._highLowStart = animationView._getHighLowStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getHighLowStart());
            this._highLowEnd = animationView._getHighLowEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getHighLowEnd());
            this._openStart = animationView._getOpenStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getOpenStart());
            this._openEnd = animationView._getOpenEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getOpenEnd());
            this._closeStart = animationView._getCloseStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getCloseStart());
            this._closeEnd = animationView._getCloseEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getCloseEnd());
        }

        #endregion

        #region IHlocPointAnimationViewCache成员

        /// <summary>
        /// 起始最高价、最低价的连线上用于进行动画的点。
        /// </summary>
        public IPoint _getHighLowStart()
        {
            // Returns the stored field itself, with no clone() call, unlike the setter below.
            return this._highLowStart;
        }
        /// <summary>
        /// 起始最高价、最低价的连线上用于进行动画的点。
        /// </summary>
        public void _setHighLowStart(IPoint value)
        {
            // Null clears the field. Any other point is stored as the result of its clone() rather
            // than as the caller's instance. The five setters that follow use the same rule.
            this._highLowStart = value == null ? null : value.clone();
        }

        /// <summary>
        /// 目标最高价、最低价的连线上用于进行动画的点。
        /// </summary>
        public IPoint _getHighLowEnd()
        {
            return this._highLowEnd;
        }
        /// <summary>
        /// 目标最高价、最低价的连线上用于进行动画的点。
        /// </summary>
        public void _setHighLowEnd(IPoint value)
        {
            this._highLowEnd = value == null ? null : value.clone();
        }

        /// <summary>
        /// 起始开盘价。
        /// </summary>
        public IPoint _getOpenStart()
        {
            return this._openStart;
        }
        /// <summary>
        /// 起始开盘价。
        /// </summary>
        public void _setOpenStart(IPoint value)
        {
            this._openStart = value == null ? null : value.clone();
        }

        /// <summary>
        /// 目标开盘价。
        /// </summary>
        public IPoint _getOpenEnd()
        {
            return this._openEnd;
        }
        /// <summary>
        /// 目标开盘价。
        /// </summary>
        public void _setOpenEnd(IPoint value)
        {
            this._openEnd = value == null ? null : value.clone();
        }

        /// <summary>
        /// 起始闭盘价。
        /// </summary>
        public IPoint _getCloseStart()
        {
            return this._closeStart;
        }
        /// <summary>
        /// 起始闭盘价。
        /// </summary>
        public void _setCloseStart(IPoint value)
        {
            this._closeStart = value == null ? null : value.clone();
        }

        /// <summary>
        /// 目标闭盘价。
        /// </summary>
        public IPoint _getCloseEnd()
        {
            return this._closeEnd;
        }
        /// <summary>
        /// 目标闭盘价。
        /// </summary>
        public void _setCloseEnd(IPoint value)
        {
            this._closeEnd = value == null ? null : value.clone();
        }

        #endregion

        #region IAnimationViewCache成员

        /// <summary>
        /// 将缓存信息赋值给当前缓存。
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            // A null cache or a cache of any other kind fails this check, so every field stays
            // unchanged.
            if (!(cache is IHlocPointAnimationViewCache))
            {
                return;
            }

            // The check above ensures this cast is never null.
            var hlocPointAnimationViewCache = cache as IHlocPointAnimationViewCache;

            // Every value passes through the matching setter, so the null rule and the clone()
            // call in the setters apply to each point copied from the other cache.
            this._setHighLowStart(hlocPointAnimationViewCache._getHighLowStart());
            this._setHighLowEnd(hlocPointAnimationViewCache._getHighLowEnd());
            this._setOpenStart(hlocPointAnimationViewCache._getOpenStart());
            this._setOpenEnd(hlocPointAnimationViewCache._getOpenEnd());
            this._setCloseStart(hlocPointAnimationViewCache._getCloseStart());
            this._setCloseEnd(hlocPointAnimationViewCache._getCloseEnd());
        }

        /// <summary>
        /// 测试与某缓存是否相等。
        /// </summary>
        public override bool equalsWith(IAnimationViewCache other)
        {
            // For an HLOC cache, only these six point pairs decide the result.
            if (other is IHlocPointAnimationViewCache)
            {
                var otherCache = other as IHlocPointAnimationViewCache;
                // One shared comparer instance is reused for all six comparisons.
                var pointEqualityComparer = _PointEqualityComparer._pointEqualityComparer;

                return
                    pointEqualityComparer._equalsWith(this._highLowStart, otherCache._getHighLowStart()) &&
                    pointEqualityComparer._equalsWith(this._highLowEnd, otherCache._getHighLowEnd()) &&
                    
                    pointEqualityComparer._equalsWith(this._openStart, otherCache._getOpenStart()) &&
                    pointEqualityComparer._equalsWith(this._openEnd, otherCache._getOpenEnd()) &&

                    pointEqualityComparer._equalsWith(this._closeStart, otherCache._getCloseStart()) &&
                    pointEqualityComparer._equalsWith(this._closeEnd, otherCache._getCloseEnd());
            }

            // This line is reached only when other is not an HLOC cache, including when other is
            // null.
            return base.equalsWith(other);
        }

        #endregion

        #region 变量

        /// <summary>
        /// _highLowStart and _highLowEnd lie on the high-low line, and the other four fields hold
        /// the open and close positions. Any of the six may be null.
        /// </summary>
        private IPoint _highLowStart;
        private IPoint _highLowEnd;
        private IPoint _openStart;
        private IPoint _openEnd;
        private IPoint _closeStart;
        private IPoint _closeEnd;

        #endregion
    }
}
