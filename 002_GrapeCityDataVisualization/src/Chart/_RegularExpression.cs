using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Patterns of the template and token syntax engines.
    /// A template is text with segments in braces: "{token}", "{token[index].path}", "{token:format}", "{=expression}".
    /// A backslash escapes the next character; "{{" and "}}" stand for literal braces.
    /// A template that starts with "=" is one expression segment as a whole.
    /// </summary>
    internal static class _RegularExpression
    {
        // A whole template that is one expression ("=...").
        public static readonly RegExp _interpolationTemplateSegmentRegExp = new RegExp(@"^\s*=[\s\S]+$", "");

        // The format of a segment: from the last unescaped ":" to the end.
        public static readonly RegExp _instaceTemplateSegmentRegExp = new RegExp(@"(?<!\\):[^:]*$", "");
        public static readonly RegExp _indexedInterpolationTemplateSegmentRegExp = new RegExp(@"(?<!\\):[^:]*$", "");

        // A segment: an unescaped "{", escaped characters or characters other than braces, and "}".
        public const string _templateSegmentExecRegExpString = @"(?<=(?:^|[^\\])(?:\\\\)*)\{(?:\\[\s\S]|[^\\{}])*\}";
        public const string _templateSegmentExecRegExpFlags = "g";

        // "{{" becomes an escaped "{".
        public const string _templateBraceGroupReplaceRegExpString = @"\{\{";
        public const string _templateBraceGroupReplaceRegExpFlags = "g";
        public const string _templateBraceGroupReplaceString = @"\{";

        // "}}" becomes an escaped "}" (the last pair of a run, so that "{a}}}" keeps its segment).
        public const string _templateBraceReplaceRegExpString = @"\}\}(?=(?:\}\})*(?!\}))";
        public const string _templateBraceReplaceRegExpFlags = "g";
        public const string _templateBraceReplaceString = @"\}";

        // Inside a segment and in the text after the last one, an escaped brace is a plain brace again.
        public const string _escapedRegExpString = @"(?<!\\)((?:\\\\)*)\\\{";
        public const string _escapedRegExpFlags = "g";
        public const string _escapedReplaceString = "$1{";
        public const string _unescapedRegExpString = @"(?<!\\)((?:\\\\)*)\\\}";
        public const string _unescapedRegExpFlags = "g";
        public const string _unescapedReplaceString = "$1}";

        // A token segment: token (group 1), optional index (group 19), optional path after the last "." (group 24).
        // Groups 2-16 are the kinds of token characters, 17-21 the index brackets, 22 the spaces and 23 the "." before
        // the path. A segment that starts with "=" or "-" is an expression, not a token.
        public const string _tokenSegmentRegExpString =
            @"^\s*(?![=-])" +
            @"((?:(\\[\s\S])|([A-Za-z])|(\d)|([_$])|(#)|(@)|(!)|(\()|(\))|(\.)|(-)|(\s)|([^\x00-\x7F])|([,;'""])|([%&*+/<=>?^|~]))+?)" +
            @"(?:(\[)(\s*)(\d+)(\s*)(\]))?" +
            @"(\s*)" +
            @"(?=(\.)?)" +
            @"(\.(?:\\[\s\S]|[^\\.\[\]{}])*?)?" +
            @"\s*$";
    }
}
