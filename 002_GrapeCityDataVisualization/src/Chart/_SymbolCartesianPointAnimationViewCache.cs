/*
 * Snapshots a symbol point view's symbol definition and rectangle for animation, on top of the
 * state kept by the generic Cartesian point cache. _assign copies both values from another symbol
 * cache. equalsWith treats two caches as equal only when the base state, the symbol type and the
 * rectangle all match.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolCartesianPointAnimationViewCache
        : _CartesianPointAnimationViewCache<ISymbolCartesianPointView>
        , ISymbolCartesianPointAnimationViewCache
    {
        private ISymbolDefinition _symbolDef;

        private IRectangle _symbolRect;

        public _SymbolCartesianPointAnimationViewCache(ISymbolCartesianPointView animationView)
            : base(animationView)
        {
            this._setSymbolDef(animationView._getSymbolDef());
            this._setSymbolRect(animationView._getRect());
        }

        private void _setSymbolDef(ISymbolDefinition value)
        {
            this._symbolDef = value;
        }

        /// <summary>
        /// A null rectangle is ignored, so the previously stored rectangle is kept, or null right
        /// after construction. Otherwise a clone is stored instead of the caller's instance.
        /// </summary>
        private void _setSymbolRect(IRectangle value)
        {
            if (value != null)
            {
                this._symbolRect = value.clone();
            }
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return this._symbolDef;
        }

        public IRectangle _getSymbolRect()
        {
            return this._symbolRect;
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // Caches of any other type are ignored completely, and the base assignment is skipped
            // too.
            if (cache is ISymbolCartesianPointAnimationViewCache otherViewCache)
            {
                this._setSymbolRect(otherViewCache._getSymbolRect());
                this._setSymbolDef(otherViewCache._getSymbolDef());

                base._assign(cache);
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ISymbolCartesianPointAnimationViewCache otherViewCache)
            {
                if (base.equalsWith(otherViewCache))
                {
                    // Only the symbol definition's type is compared. This reads type on both
                    // definitions, so each cache needs a non-null one.
                    if (_StringEqualityComparer._stringEqualityComparer._equalsWith(this._symbolDef.type, otherViewCache._getSymbolDef().type))
                    {
                        return _RectangleEqualityComparer._rectangleEqualityComparer._equalsWith(this._symbolRect, otherViewCache._getSymbolRect());
                    }
                }
            }

            return false;
        }
    }
}
