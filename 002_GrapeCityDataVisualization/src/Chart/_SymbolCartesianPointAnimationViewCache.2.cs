/*
 * Snapshots a symbol point view's symbol definition and a cloned copy of its rectangle for
 * animation, alongside the state the base cache keeps. The constructor and _assign fill both
 * fields through the same setters. equalsWith compares the base state first, then the symbol type
 * name, then the rectangle.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _SymbolCartesianPointAnimationViewCache : _CartesianPointAnimationViewCache<ISymbolCartesianPointView>, ISymbolCartesianPointAnimationViewCache {

        private ISymbolDefinition _symbolDef;
        private IRectangle _rect;

        public _SymbolCartesianPointAnimationViewCache(ISymbolCartesianPointView animationView) : base(animationView) {
            _setSymbolDef(animationView._getSymbolDef());
            _setRect(animationView._getRect());
        }

        private void _setSymbolDef(ISymbolDefinition symbolDef) {
            this._symbolDef = symbolDef;
        }

        private void _setRect(IRectangle rect) {
            if(rect != null) {
                // Cloning keeps later changes to the view's rectangle out of the snapshot, and a
                // null rect keeps the previous value instead of clearing it.
                this._rect = rect.clone();
            }
        }

        public ISymbolDefinition _getSymbolDef() {
            return this._symbolDef;
        }

        public IRectangle _getRect() {
            return this._rect;
        }

        public override void _assign(IAnimationViewCache cache) {
            // A cache of any other kind is ignored entirely, including the base assignment.
            if(cache is ISymbolCartesianPointAnimationViewCache) {
                var symbolPointViewCache = cache as ISymbolCartesianPointAnimationViewCache;
                this._setSymbolDef(symbolPointViewCache._getSymbolDef());
                this._setRect(symbolPointViewCache._getRect());
                base._assign(cache);
            }
        }

        public override bool equalsWith(IAnimationViewCache other) {
            if(other is ISymbolCartesianPointAnimationViewCache) {
                var otherViewCache = other as ISymbolCartesianPointAnimationViewCache;
                if(base.equalsWith(otherViewCache)) {
                    // Only the type strings of the two symbol definitions are compared, not the
                    // whole definitions.
                    if(_StringEqualityComparer._stringEqualityComparer._equalsWith(this._symbolDef.type, otherViewCache._getSymbolDef().type)) {
                        return _RectangleEqualityComparer._rectangleEqualityComparer._equalsWith(this._rect, otherViewCache._getRect());
                    }
                }
                return false;
            }
            return false;
        }
    }
}
