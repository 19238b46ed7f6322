/*
 * Holds the anchored transform state of a box text symbol, a symbol size and a text string, on top
 * of the base anchored info, so it can be reset, copied, interpolated and compared. Each override
 * runs the base version first and then handles the two extra fields. clone builds a fresh instance
 * and runs assign on it, so the size is copied through ISize.clone rather than shared.
 * Interpolation blends the size numerically and hands the text to a typed lerp.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BoxTextSymbolTransformInfo : _AnchoredTransformInfo, IBoxTextSymbolTransformInfo
    {
        private ISize _symbolSize;
        private string _text;

        public override void init()
        {
            base.init();

            this._symbolSize = null;
            this._text = null;
        }

        public override void assign(ITransformInfo info)
        {
            base.assign(info);

            var that = info as IBoxTextSymbolTransformInfo;

            // The size is copied only when the source has one, so a null source size leaves the
            // current size as it was. A copied size is a clone, so later lerp writes into it never
            // reach the source.
            if (that._getSymbolSize() != null)
            {
                this._symbolSize = that._getSymbolSize().clone();
            }

            this._text = that._getText();
        }

        public override void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            base.lerp(start, end, t);

            var st = start as IBoxTextSymbolTransformInfo;
            var et = end as IBoxTextSymbolTransformInfo;

            if (st._getSymbolSize() != null && et._getSymbolSize() != null)
            {
                // Width and height are interpolated separately; widths 10 and 20 at t = 0.5 give
                // 15. If either end has no size, the current size is left unchanged.
                this._symbolSize.width = Components.Transforms._lerp.calc(st._getSymbolSize().width, et._getSymbolSize().width, t);
                this._symbolSize.height = Components.Transforms._lerp.calc(st._getSymbolSize().height, et._getSymbolSize().height, t);
            }

            // Text is not blended numerically but passed to the typed lerp, which decides the
            // result string for the given t.
            this._text = Components.Transforms._typedLerp.calc(st._getText(), et._getText(), t);
        }

        public override bool equalsWith(ITransformInfo other)
        {
            if (other is _BoxTextSymbolTransformInfo)
            {
                // The sizes match only when both are null, or both are set and equal. A size on
                // just one side, a different text (compared by value) or another concrete type
                // falls through to false. The base check runs only after the size and text pass.
                if (this._symbolSize == null && (other as _BoxTextSymbolTransformInfo)._getSymbolSize() == null)
                {
                    if (this._text == (other as _BoxTextSymbolTransformInfo)._getText())
                    {
                        return base.equalsWith(other as _BoxTextSymbolTransformInfo);
                    }
                }

                if (this._symbolSize != null)
                {
                    if ((other as _BoxTextSymbolTransformInfo)._getSymbolSize() != null)
                    {
                        if (this._symbolSize.equalsWith((other as _BoxTextSymbolTransformInfo)._getSymbolSize()))
                        {
                            if (this._text == (other as _BoxTextSymbolTransformInfo)._getText())
                            {
                                return base.equalsWith(other as _BoxTextSymbolTransformInfo);
                            }
                        }
                    }
                }
            }

            return false;
        }

        public ISize _getSymbolSize()
        {
            return this._symbolSize;
        }

        public void _setSymbolSize(double width, double height)
        {
            // A new size object is built on every call, so a size returned earlier by
            // _getSymbolSize is not modified by this call.
            this._symbolSize = DrawingFactory.buildSize(width, height);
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
            var result = new _BoxTextSymbolTransformInfo();

            result.assign(this);

            return result;
        }
    }
}
