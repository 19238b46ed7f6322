/*
 * Wraps one piece of tooltip text and its style in an ITextContent, and exposes it as single-entry
 * tooltip content through _getTextContents.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextContent : ITextContent
    {
        private IStyle _style;
        private string _text;

        public IStyle style
        {
            get
            {
                return this._style;
            }

            private set
            {
                this._style = value;
            }
        }

        public string text
        {
            get
            {
                return this._text;
            }

            private set
            {
                this._text = value;
            }
        }
        /// <summary>
        /// The setters are private, so text and style cannot change once the object is constructed.
        /// </summary>
        public _TextContent(string text, IStyle style)
        {
            this.text = text;
            this.style = style;
        }
    }

    public class _TextTooltipContent : ITooltipContent
    {
        readonly ITextContent _textContent;

        public _TextTooltipContent(string text, IStyle style)
        {
            this._textContent = new _TextContent(text, style);
        }

        /// <summary>
        /// Builds a new one-item list on every call, so callers can change the returned list
        /// without touching the stored content.
        /// </summary>
        public List<ITextContent> _getTextContents()
        {
            var result = new List<ITextContent>();
            result.push(this._textContent);

            return result;
        }
    }
}
