 
/*
 * Combines a token proxy, an identifier proxy and a text format proxy into one ITemplateProxy.
 * Each member forwards to the matching proxy and returns null when that proxy was not supplied, so
 * any of the three may be left out.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TemplateProxyAgent: ITemplateProxy
    {
        readonly ITokenProxy _tokenProxy;
        readonly IIdentifierProxy _identifierProxy;
        readonly ITextFormatProxy _textFormatProxy;

        public _TemplateProxyAgent(ITokenProxy tokenProxy, IIdentifierProxy identifierProxy, ITextFormatProxy textFormatProxy)
        {
            this._tokenProxy = tokenProxy;
            this._identifierProxy = identifierProxy;
            this._textFormatProxy = textFormatProxy;
        }

        /// <summary>
        /// Token, path and index pass through unchanged.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (this._tokenProxy == null)
            {
                return null;
            }
            return this._tokenProxy.getTokenValue(token, path, index);
        }

        public object getIdentifierValue(string identifier)
        {
            if (this._identifierProxy == null)
            {
                return null;
            }
            return this._identifierProxy.getIdentifierValue(identifier);
        }

        /// <summary>
        /// A null result here lets a segment that has no format of its own carry on with a null
        /// format.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            if (this._textFormatProxy == null)
            {
                return null;
            }
            return this._textFormatProxy._getDefaultFormat(syntaxExpression);
        }

        public string _getDefaultFormatType()
        {
            if (this._textFormatProxy == null)
            {
                return null;
            }
            return this._textFormatProxy._getDefaultFormatType();
        }

        public IStringFormatting _getStringFormatting()
        {
            if (this._textFormatProxy == null)
            {
                return null;
            }
            return this._textFormatProxy._getStringFormatting();
        }

        /// <summary>
        /// Answers to its class name, "ITemplateProxy" and "ITextFormatProxy". Because the
        /// comparison uses exact strings, the names of the token and identifier proxy interfaces
        /// return null, even though those calls are forwarded.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == typeof(_TemplateProxyAgent).Name || name == "ITemplateProxy" || name == "ITextFormatProxy")
            {
                return this;
            }

            return null;
        }
    }
}
