/// <summary>
/// Turns template strings into lists of segments and renders them back to text by evaluating each
/// segment against a proxy and joining the results. _TemplateSyntaxEngine.parse first tries to
/// treat the whole string as one segment, then tries to split it into literal runs and embedded
/// segment expressions, and otherwise keeps it as a single literal. Each embedded expression has an
/// optional format suffix split off, and the rest goes to the built-in segment builders. A
/// _TokenReferenceTemplateSegment evaluates through _TokenSyntaxEngine, which asks the proxy for a
/// value by token, path and index, and then formats that value with the built-in text converters.
/// Both engines keep one lazily created shared instance.
/// </summary>
internal class _TokenReferenceTemplateSegment : GrapeCity.DataVisualization.Chart.ITemplateSegment {
    /// <summary>
    /// Parsed token expression whose value this segment renders.
    /// </summary>
    private readonly GrapeCity.DataVisualization.Chart.ITokenSyntaxExpression _expression;
    /// <summary>
    /// Explicit format from the template; null means the proxy's default format for the expression
    /// is used at evaluation time.
    /// </summary>
    private readonly string _format;
    private readonly GrapeCity.DataVisualization.Chart._TokenSyntaxEngine _engine;
    public _TokenReferenceTemplateSegment(GrapeCity.DataVisualization.Chart.ITokenSyntaxExpression expression, GrapeCity.DataVisualization.Chart._TokenSyntaxEngine engine, string format = null) {
        this._expression = expression;
        this._engine = engine;
        this._format = format;
    }
    public GrapeCity.DataVisualization.Chart.ISyntaxExpression syntaxExpression {
        get {
            return this._expression;
        }
    }
    public string format {
        get {
            return this._format;
        }
    }
    /// <summary>
    /// Gets the raw value from the token engine, then chooses the format: the stored one if set,
    /// otherwise the proxy default. It passes the value, format, the proxy's format type and string
    /// formatting to a converter built for the given plugin options.
    /// </summary>
    public string evaluate(GrapeCity.DataVisualization.Chart.ITemplateProxy proxy, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, GrapeCity.DataVisualization.Chart.PluginCollection pluginCollection) {
        GrapeCity.DataVisualization.Chart.IValue value = this._engine.evaluate(this._expression, proxy, pluginOptions, pluginCollection);
        string format = this._format != null ? this._format : proxy._getDefaultFormat(this._expression);
        string formatType = proxy._getDefaultFormatType();
        GrapeCity.DataVisualization.Chart.IStringFormatting stringFormatting = proxy._getStringFormatting();
        return GrapeCity.DataVisualization.Chart._BuildInTextInfoConverterBuilderCollection._defaultBuildInTextInfoConverterBuilders()._textInfoConverter(pluginOptions, pluginCollection)._convertValueInfo(value, format, formatType, stringFormatting);
    }
}
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Parses template text into a _SegmentedTemplateSyntaxExpression and evaluates it by
    /// concatenating the text of its segments.
    /// </summary>
    public class _TemplateSyntaxEngine : ISyntaxEngine<ITemplateSyntaxExpression, ITemplateProxy, string>, ISyntaxParser<ITemplateSyntaxExpression> {
        private static _TemplateSyntaxEngine _instance;
        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _TemplateSyntaxEngine _defaultSyntaxEngine() {
            if (_instance == null) {
                _instance = new _TemplateSyntaxEngine();
            }
            return _instance;
        }
        /// <summary>
        /// Null input gives null. Every other input, including an empty string, yields an
        /// expression with at least one segment, because the literal fallback wraps the whole text.
        /// </summary>
        public ITemplateSyntaxExpression parse(string expression) {
            if (expression == null) {
                return null;
            }
            ITemplateSegment singleSegment = this._parseSingleSegment(expression);
            if (singleSegment != null) {
                return new _SegmentedTemplateSyntaxExpression(expression, new System.Collections.Generic.List<ITemplateSegment>(){singleSegment});
            }
            // Tried only when the whole string did not match as a single segment.
            System.Collections.Generic.List<ITemplateSegment> segments = this._parseSegments(expression);
            if (segments.Count > 0) {
                return new _SegmentedTemplateSyntaxExpression(expression, segments);
            }
            // Reached when no segment pattern matched anywhere, so the text is kept verbatim.
            _LiteralTemplateSegment literal = new _LiteralTemplateSegment(expression);
            return new _SegmentedTemplateSyntaxExpression(expression, new System.Collections.Generic.List<ITemplateSegment>(){literal});
        }
        /// <summary>
        /// Null expression gives null. An expression whose segment list is empty evaluates to the
        /// empty string, since the join has nothing to combine.
        /// </summary>
        public string evaluate(ITemplateSyntaxExpression syntaxEpression, ITemplateProxy proxy, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
            if (syntaxEpression == null) {
                return null;
            }
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.join<string>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<string, ITemplateSegment>(syntaxEpression.segments, segment => segment.evaluate(proxy, pluginOptions, pluginCollection)), "");
        }
        /// <summary>
        /// Returns a segment when the single-segment pattern matches the expression, otherwise null
        /// so parse moves on to splitting.
        /// </summary>
        private ITemplateSegment _parseSingleSegment(string expression) {
            GrapeCity.DataVisualization.TypeScript.RegExpArray match = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(86340), _Constants.o(86341)).exec(expression);
            if (match != null) {
                // The whole matched text becomes the segment expression; any format suffix is
                // separated below.
                string segmentExpression = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(match, 0);
                string format = null;
                GrapeCity.DataVisualization.TypeScript.RegExpArray formatMatch = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87501), "").exec(segmentExpression);
                if (formatMatch != null) {
                    // The format is the suffix match without its first character.
                    format = GrapeCity.DataVisualization.TypeScript.StringExtension.substring(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(formatMatch, 0), 1);
                    // The expression keeps everything up to and including the character at the
                    // suffix match's index. For example, a suffix match at index 5 keeps the first
                    // 6 characters.
                    segmentExpression = GrapeCity.DataVisualization.TypeScript.StringExtension.substring(segmentExpression, 0, formatMatch.index + 1);
                }
                segmentExpression = _EscapedCharacterStringUtility._trim(segmentExpression);
                // The builders pick the segment type; format may still be null here.
                return _BuildInTemplateSegmentBuilderCollection._defaultBuildInTemplateSegmentBuilders()._templateSegment(segmentExpression, format, null, null);
            }
            return null;
        }
        /// <summary>
        /// Walks the prepared text, alternating literal runs and matched segment expressions, and
        /// keeps their order in the returned list.
        /// </summary>
        private System.Collections.Generic.List<ITemplateSegment> _parseSegments(string expression) {
            System.Collections.Generic.List<ITemplateSegment> segments = new System.Collections.Generic.List<ITemplateSegment>();
            // Matching runs on the prepared text, so pieces cut from it are passed through
            // _restoreText before use as expressions or as the trailing literal.
            string text = this._prepareExpression(expression);
            GrapeCity.DataVisualization.TypeScript.RegExp segmentPattern = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87502), _Constants.o(87503));
            double start = 0;
            GrapeCity.DataVisualization.TypeScript.RegExpArray match;
            while ((match = segmentPattern.exec(text)) != null) {
                // A literal is added only when the match does not start at position 0. It spans
                // from the end of the previous match to this match's index.
                if (match.index != 0) {
                    double end = match.index;
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<ITemplateSegment>(segments, new ITemplateSegment[] { new _LiteralTemplateSegment(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(text, start, end)) });
                }
                // lastIndex marks where this match ended. For example, a 6-character match at
                // index 4 sets start to 10, and the next literal begins there.
                start = segmentPattern.lastIndex;
                string matchText = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(match, 0);
                // Drops the first and last characters of the matched text, then restores the inner
                // part. A 6-character match yields a 4-character inner expression.
                string segmentExpression = this._restoreText(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(matchText, 1, matchText.Length - 1));
                string format = null;
                // The format suffix is split off here in the same way as in _parseSingleSegment.
                GrapeCity.DataVisualization.TypeScript.RegExpArray formatMatch = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87504), "").exec(segmentExpression);
                if (formatMatch != null) {
                    format = GrapeCity.DataVisualization.TypeScript.StringExtension.substring(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(formatMatch, 0), 1);
                    segmentExpression = GrapeCity.DataVisualization.TypeScript.StringExtension.substring(segmentExpression, 0, formatMatch.index + 1);
                }
                segmentExpression = _EscapedCharacterStringUtility._trim(segmentExpression);
                ITemplateSegment segment = _BuildInTemplateSegmentBuilderCollection._defaultBuildInTemplateSegmentBuilders()._templateSegment(segmentExpression, format, null, null);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<ITemplateSegment>(segments, new ITemplateSegment[] { segment });
            }
            // Adds any text after the last match as a literal. If there were no matches, start
            // stays 0, and a non-empty text becomes one literal here.
            if (start != text.Length) {
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<ITemplateSegment>(segments, new ITemplateSegment[] { new _LiteralTemplateSegment(this._restoreText(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(text, start))) });
            }
            return segments;
        }
        /// <summary>
        /// Applies two pattern replacements in a fixed order before segment matching. The second
        /// replacement sees the output of the first.
        /// </summary>
        private string _prepareExpression(string text) {
            GrapeCity.DataVisualization.TypeScript.RegExp firstPattern = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87505), _Constants.o(87506));
            string result = GrapeCity.DataVisualization.TypeScript.StringExtension.replace(text, firstPattern, _Constants.o(87507));
            GrapeCity.DataVisualization.TypeScript.RegExp secondPattern = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87508), _Constants.o(87506));
            return GrapeCity.DataVisualization.TypeScript.StringExtension.replace(result, secondPattern, _Constants.o(87509));
        }
        /// <summary>
        /// Applies its own pair of replacements in order to text cut from the prepared expression.
        /// </summary>
        private string _restoreText(string text) {
            GrapeCity.DataVisualization.TypeScript.RegExp firstPattern = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87510), _Constants.o(87511));
            string result = GrapeCity.DataVisualization.TypeScript.StringExtension.replace(text, firstPattern, _Constants.o(87512));
            GrapeCity.DataVisualization.TypeScript.RegExp secondPattern = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87513), _Constants.o(87511));
            return GrapeCity.DataVisualization.TypeScript.StringExtension.replace(result, secondPattern, _Constants.o(87514));
        }
    }
}
/// <summary>
/// Template expression holding the source text, via the base class, and the ordered segments that
/// evaluate concatenates.
/// </summary>
internal class _SegmentedTemplateSyntaxExpression : GrapeCity.DataVisualization.Chart._SyntaxExpression, GrapeCity.DataVisualization.Chart.ITemplateSyntaxExpression, GrapeCity.DataVisualization.Chart.ISyntaxExpression {
    private System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ITemplateSegment> _segments;
    public _SegmentedTemplateSyntaxExpression(string expression, System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ITemplateSegment> segments) : base(expression) {
        // The list is stored as given, and its order is the output order.
        this.segments = segments;
    }
    public System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ITemplateSegment> segments {
        get {
            return this._segments;
        }
        private set {
            this._segments = value;
        }
    }
}
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Parses a segment expression into a token, an optional path and an optional numeric index. It
    /// evaluates by looking that triple up on the proxy.
    /// </summary>
    public class _TokenSyntaxEngine : ISyntaxEngine<ITokenSyntaxExpression, ITokenProxy, IValue>, ISyntaxParser<ITokenSyntaxExpression> {
        private static _TokenSyntaxEngine _instance;
        /// <summary>
        /// Synchronized static access keeps the lazy creation to a single instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _TokenSyntaxEngine _defaultSyntaxEngine() {
            if (_instance == null) {
                _instance = new _TokenSyntaxEngine();
            }
            return _instance;
        }
        /// <summary>
        /// Null expression gives null. Otherwise the value comes entirely from proxy.getTokenValue.
        /// </summary>
        public IValue evaluate(ITokenSyntaxExpression syntaxExpression, ITokenProxy proxy, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
            if (syntaxExpression == null) {
                return null;
            }
            ITokenSyntaxExpression expression = syntaxExpression;
            return proxy.getTokenValue(expression.token, expression.path, expression.index);
        }
        /// <summary>
        /// Returns null for null input or when the pattern does not match. Otherwise all four
        /// parsed values go into the returned object.
        /// </summary>
        public ITokenSyntaxExpression parse(string segmentExpression) {
            if (segmentExpression == null) {
                return null;
            }
            GrapeCity.DataVisualization.TypeScript.RegExpArray match = new GrapeCity.DataVisualization.TypeScript.RegExp(_Constants.o(87515), "").exec(segmentExpression);
            if (match != null) {
                // Capture group 1, trimmed and then normalized, is the token.
                string token = _EscapedCharacterStringUtility._trim(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(match, 1));
                token = _EscapedCharacterStringUtility._normalize(token);
                System.Nullable<double> index;
                // An absent group 19 leaves the index as null rather than zero.
                string indexText = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(match, 19);
                if (indexText == null) {
                    index = default(System.Nullable<double>);
                } else {
                    // The index text is read as a base-16 integer, so "10" gives 16.
                    index = new System.Nullable<double>(GrapeCity.DataVisualization.TypeScript.Functions.parseInt(indexText, 16));
                }
                string path = null;
                // Group 24 gives the path. After trimming, a non-empty value loses its first
                // character and is trimmed and normalized again.
                string pathText = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<string>(match, 24);
                if (pathText != null) {
                    pathText = _EscapedCharacterStringUtility._trim(pathText);
                    if (pathText != "") {
                        pathText = _EscapedCharacterStringUtility._trim(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(pathText, 1));
                        path = _EscapedCharacterStringUtility._normalize(pathText);
                    }
                }
                // A missing group, or one that is empty after trimming, falls back to a constant
                // default path, so path is never null in the result.
                if (path == null) {
                    path = _Constants.o(111281);
                }
                return new bf(segmentExpression, token, path, index);
            }
            return null;
        }
    }
}
