/*
 * Holds the symbol size and text of a boxed text symbol, on top of the anchored transform state
 * kept by the base class, so a chart can copy, compare and animate them. Each public override
 * first runs the base version and then handles these two fields. assign and clone copy the fields,
 * lerp blends two states into this one, and equalsWith checks both fields along with the base
 * state.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BoxTextSymbolTransformInfo : _AnchoredTransformInfo, IBoxTextSymbolTransformInfo
    {
        /// <summary>
        /// Symbol size; null means no size has been set.
        /// </summary>
        private ISize _size;
        private string _text;

        public override void init()
        {
            base.init();
            this._size = null;
            this._text = null;
        }

        public override void assign(ITransformInfo info)
        {
            base.assign(info);

            var boxTextSymbolTransformInfo = info as IBoxTextSymbolTransformInfo;

            // A null source size leaves the current _size unchanged.
            if (boxTextSymbolTransformInfo._getSymbolSize() != null)
            {
                // Takes clone() rather than the reference, because lerp writes width and height
                // into _size in place.
                this._size = boxTextSymbolTransformInfo._getSymbolSize().clone();
            }
            this._text = boxTextSymbolTransformInfo._getText();
        }

        public override void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            base.lerp(start, end, t);

            var startT = start as IBoxTextSymbolTransformInfo;
            var endT = end as IBoxTextSymbolTransformInfo;

            // 如果start/end是null，则保持原样（针对ScatterSymbolTransform初始化问题）
            if (startT._getSymbolSize() != null && endT._getSymbolSize() != null)
            {
                // Writes width and height into the existing _size object rather than building a
                // new one.
                this._size.width = Utils.lerp(startT._getSymbolSize().width, endT._getSymbolSize().width, t);
                this._size.height = Utils.lerp(startT._getSymbolSize().height, endT._getSymbolSize().height, t);
            }
            // The text is interpolated even when the size step above is skipped.
            this._text = Utils.lerpString(startT._getText(), endT._getText(), t);
        }

        public override bool equalsWith(ITransformInfo other)
        {
            // Only the same concrete type can match. Sizes must be both null, or both non-null and
            // equal. Text uses string value equality, and the base state must match too.
            if ((other is _BoxTextSymbolTransformInfo))
            {
                if (this._size == null &&
                    (other as _BoxTextSymbolTransformInfo)._getSymbolSize() == null &&
                    this._text == (other as _BoxTextSymbolTransformInfo)._getText() &&
                    base.equalsWith(other as _BoxTextSymbolTransformInfo))
                {
                    return true;
                }
                else if (this._size != null &&
                    (other as _BoxTextSymbolTransformInfo)._getSymbolSize() != null &&
                    this._size.equalsWith((other as _BoxTextSymbolTransformInfo)._getSymbolSize()) &&
                    this._text == (other as _BoxTextSymbolTransformInfo)._getText() &&
                    base.equalsWith(other as _BoxTextSymbolTransformInfo))
                {
                    return true;
                }
            }
            return false;
        }

        public ISize _getSymbolSize()
        {
            return this._size;
        }

        /// <summary>
        /// Replaces _size with a newly built size object, so later in-place edits by lerp do not
        /// touch any earlier one.
        /// </summary>
        public void _setSymbolSize(double width, double height)
        {
            this._size = DrawingFactory.buildSize(width, height);
        }

        public string _getText()
        {
            return this._text;
        }

        public void _setText(string value)
        {
            this._text = value;
        }

        public override ITransformInfo clone()
        {
            var bts = new _BoxTextSymbolTransformInfo();
            // assign copies the base state plus this type's fields, giving the copy its own cloned
            // size.
            bts.assign(this);
            return bts;
        }
    }
}
