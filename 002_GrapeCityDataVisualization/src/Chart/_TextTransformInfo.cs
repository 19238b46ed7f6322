/*
 * Transform info for animated text, adding the text and a lerped flag to the anchored transform
 * info. lerp blends position through the base class only when the two connection points differ,
 * records that choice in _lerped, and blends the text through bx.d in both cases. Equality needs
 * equal text plus base equality. clone builds a new instance and fills it through assign.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    public class _TextTransformInfo : _AnchoredTransformInfo, ITextTransformInfo
    {
        private string _text;
        /// <summary>
        /// Both text fields return to null along with the base state.
        /// </summary>
        public override void init()
        {
            base.init();
            this._text = null;
            this._lerped = null;
        }

        private bool? _lerped;
        public override void assign(ITransformInfo info)
        {
            base.assign(info);
            // The source must be an ITextTransformInfo; if it is not, the cast gives null and the
            // calls below throw.
            ITextTransformInfo textTransformInfo = info as ITextTransformInfo;
            if (textTransformInfo._getText() != null)
            {
                this._text = textTransformInfo._getText();
            }
            // The text is copied even when it is null, so a null source text clears this
            // instance's text.
            this._text = textTransformInfo._getText();
            this._lerped = textTransformInfo._getLerped();
        }

        public override void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            ITextTransformInfo startTextInfo = start as ITextTransformInfo;
            ITextTransformInfo endTextInfo = end as ITextTransformInfo;
            // When the connection points are equal, the base lerp is skipped and the position
            // fields keep their current values, while _lerped records false.
            if (!startTextInfo._getConnectionPoint().equalsWith(endTextInfo._getConnectionPoint()))
            {
                this._lerped = true;
                base.lerp(startTextInfo, endTextInfo, t);
            }
            else
            {
                this._lerped = false;
            }
            this._text = bx.d(startTextInfo._getText(), endTextInfo._getText(), t);
        }

        public override bool equalsWith(ITransformInfo other)
        {
            if (other is _TextTransformInfo)
            {
                // In C#, string == compares by value, so two different string objects with the
                // same characters count as equal text here.
                if (this._text == (other as _TextTransformInfo)._getText())
                {
                    return base.equalsWith(other as _TextTransformInfo);
                }
            }
            return false;
        }

        public string _getText()
        {
            return this._text;
        }

        public void _setText(string value)
        {
            this._text = value;
        }

        public bool? _getLerped()
        {
            return this._lerped;
        }

        public override ITransformInfo clone()
        {
            _TextTransformInfo info = new _TextTransformInfo();
            info.assign(this);
            return info;
        }
    }
}
