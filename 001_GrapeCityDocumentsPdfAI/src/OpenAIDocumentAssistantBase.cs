using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.Recognition;
using GrapeCity.Documents.Pdf.TextMap;
using JsonSerializer = System.Text.Json.JsonSerializer;
using OpenAI.Chat;
using OpenAI.Models;

namespace GrapeCity.Documents.Pdf.AI
{
    /// <summary>
    /// Provides methods for using OpenAI service to obtain summaries, recognizing specific regions in document pages.
    /// </summary>
    public abstract class OpenAIDocumentAssistantBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenAIDocumentAssistantBase"/> class.
        /// </summary>
        protected OpenAIDocumentAssistantBase()
        {
        }

        /// <summary>
        /// Used only as the initial Model value; setting Model replaces it, and null is not checked
        /// here.
        /// </summary>
        private const string c_DefModel = "gpt-4o-mini";

        private string _model = c_DefModel;
        /// <summary>
        /// Shared by every request from this instance. BuildOutlines temporarily replaces its
        /// ResponseFormat, so concurrent calls on one instance see each other's format.
        /// </summary>
        private ChatCompletionOptions _chatCompletionOptions = new ChatCompletionOptions();

        /// <summary>
        /// Gets or sets the name of the model to use for the chat completion.
        /// </summary>
        /// <remarks>
        /// The model name should match the name from the Azure/OpenAI portal.
        /// </remarks>
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Gets or sets the chat completion options.
        /// The default value can be changed, for example, by setting the completion token
        /// limit.
        /// </summary>
        public ChatCompletionOptions ChatCompletionOptions
        {
            get { return _chatCompletionOptions; }
            // May be set to null. BuildOutlines then uses fresh options, and the plain chat calls
            // pass null to the chat client.
            set { _chatCompletionOptions = value; }
        }

        /// <summary>
        /// The request for obtaining the full abstract is sent to the OpenAI service.
        /// </summary>
        /// <remarks>
        /// You can edit it to change the result of calling <see cref="GetAbstract"/>.
        /// </remarks>
        public string GetAbstractMessage { get; set; } =
            "Please analyze the PDF and return a brief abstract of the document.";

        /// <summary>
        /// The request for obtaining the full summary is sent to the OpenAI service.
        /// </summary>
        /// <remarks>
        /// You can edit it to change the result of calling <see cref="GetSummary(GcPdfDocument,RecognitionAlgorithm,OutputRange,CancellationToken)"/>.
        /// </remarks>
        public string GetSummaryMessage { get; set; } =
            "Please analyze the PDF and return a summary of the document.";

        /// <summary>
        /// The request for outlines restoration.
        /// </summary>
        /// <remarks>
        /// You can edit it.
        /// </remarks>
        public string BuildOutlinesMessage { get; set; } =
            "Please analyze the document and return the list of all sections in it. The title of each section in the result should be exactly as it appears in the document. If the document content is hierarchical (top level sections contain subsections, and so on), the result should reflect the structure of the document. If a section has subsections, the corresponding node should contain an array of the child sections. Do not summarize or extract content. Only return the outline structure.";

        /// <summary>
        /// The request for table content.
        /// </summary>
        /// <remarks>
        /// You can edit it.
        /// </remarks>
        public string GetTableMessageFmt { get; set; } =
            "Please analyze the PDF. {0}. Return the table only without additional information.";

        /// <summary>
        /// Gets the chat client.
        /// </summary>
        protected abstract ChatClient GetChatClient();

        /// <summary>
        /// Gets the model client.
        /// </summary>
        protected abstract OpenAIModelClient GetOpenAIModelClient();

        /// <summary>
        /// Collects the plain text of the pages in pageRange, one page per block, each followed by
        /// CRLF. The document's RecognitionAlgorithm is switched for the duration and set back
        /// afterwards.
        /// </summary>
        private StringBuilder GetDocumentText(GcPdfDocument doc, RecognitionAlgorithm ra,
            OutputRange pageRange)
        {
            var oldRA = doc.RecognitionAlgorithm;
            // GetText reads the document-level algorithm, so it has to be set on the document
            // rather than passed per page.
            doc.RecognitionAlgorithm = ra;
            var docText = new StringBuilder();
            if (pageRange == null)
            {
                // A null range means every page.
                pageRange = OutputRange.All;
            }

            var e = pageRange.GetEnumerator(doc.Pages.Count);
            while (e.MoveNext())
            {
                // The enumerator yields 1-based page numbers, and Pages is 0-based; for example,
                // page 1 maps to index 0.
                int i = e.Current - 1;
                docText.Append(doc.Pages[i].GetText(true));
                docText.Append("\r\n");
            }

            // Set back only on normal completion; an exception from GetText leaves ra in place.
            doc.RecognitionAlgorithm = oldRA;
            return docText;
        }

        /// <summary>
        /// Same as the overload above, but it also builds a text map per page at 72 dpi, so the
        /// maps line up with the text the model saw. Maps are added in range order, and
        /// firstPageIndex is the 0-based index of the first page yielded, or -1 if the range is
        /// empty.
        /// </summary>
        private void GetDocumentText(GcPdfDocument doc, RecognitionAlgorithm ra,
            OutputRange pageRange, StringBuilder docText, List<ITextMap> pageMaps, out int firstPageIndex)
        {
            var oldRA = doc.RecognitionAlgorithm;
            doc.RecognitionAlgorithm = ra;

            if (pageRange == null)
            {
                pageRange = OutputRange.All;
            }

            var e = pageRange.GetEnumerator(doc.Pages.Count);
            firstPageIndex = -1;
            while (e.MoveNext())
            {
                int i = e.Current - 1;
                if (firstPageIndex < 0)
                {
                    firstPageIndex = i;
                }
                // 72 dpi matches the resolution given to FindTextParams in SearchTextPosition, so
                // found bounds are in the same units.
                var tm = doc.Pages[i].GetTextMap(72f, 72f, true);
                pageMaps.Add(tm);
                docText.Append(doc.Pages[i].GetText(true));
                docText.Append("\r\n");
            }

            doc.RecognitionAlgorithm = oldRA;
        }

        private string ResponseAsString(System.ClientModel.ClientResult<ChatCompletion> response)
        {
            // Any finish reason other than Stop, such as a length cutoff, is treated as a failure,
            // so a truncated reply is never returned.
            if (response.Value.FinishReason != ChatFinishReason.Stop)
            {
                throw new Exception(string.Format(Strings.CompleteChatUnexpectedResponseFinishReason,
                    response.Value.FinishReason));
            }

            // Exactly one text part is accepted; images, refusals or several parts raise an error
            // instead of being merged.
            if (response.Value.Content.Count != 1
                || response.Value.Content[0].Kind != ChatMessageContentPartKind.Text)
            {
                throw new Exception(Strings.CompleteChatUnexpectedResponseContent);
            }

            return response.Value.Content[0].Text;
        }

        /// <summary>
        /// Shared by GetSummary and GetAbstract, which differ only in the system message. The whole
        /// text of the range goes in a single user message, so the service's context limit bounds
        /// the document size.
        /// </summary>
        private async Task<string> GetSummary(GcPdfDocument doc, RecognitionAlgorithm ra,
            OutputRange pageRange, CancellationToken token, string sysMessage)
        {
            var docText = GetDocumentText(doc, ra, pageRange);
            var chatClient = GetChatClient();
            var messages = new List<ChatMessage>();
            messages.Add(new SystemChatMessage(sysMessage));
            messages.Add(new UserChatMessage(docText.ToString()));
            // Uses the shared options as they are, including any ResponseFormat the caller set.
            var response = await chatClient.CompleteChatAsync(messages, _chatCompletionOptions, token);
            return ResponseAsString(response);
        }

        /// <summary>
        /// A recursive schema: each node has a required title and optional children of the same
        /// shape, through the "#" reference. For example,
        /// {"title":"1","children":[{"title":"1.1"}]}. Its property names must match the Sections
        /// and Section classes, since deserialization is case-sensitive by default.
        /// </summary>
        private ChatResponseFormat CreateChaptersResponseFormatV2()
        {
            // https://json-schema.org/understanding-json-schema
            var responseFormatSchema = @"{
  ""type"": ""object"",
  ""properties"": {
    ""title"": { ""type"": ""string"" },
    ""children"": {
      ""type"": ""array"",
      ""items"": { ""$ref"": ""#"" }
    }
  },
  ""required"": [""title""]
}";

            // The name "Outline" is only the schema label sent to the service; the root has no
            // title of its own, and only its children are used.
            return ChatResponseFormat.CreateJsonSchemaFormat(jsonSchemaFormatName: "Outline",
                jsonSchema: BinaryData.FromBytes(Encoding.UTF8.GetBytes(responseFormatSchema)));
        }

        private ChatResponseFormat CreateChaptersResponseFormat(int maxTreeLevelCount)
        {
            // https://json-schema.org/understanding-json-schema/reference/array
            var sb = new StringBuilder();

            void addLevel(int count)
            {
                sb.AppendLine("\"Children\": {");
                sb.AppendLine("    \"type\": \"array\",");
                sb.AppendLine("    \"items\": {");
                sb.AppendLine("    \"type\": \"object\",");
                sb.AppendLine("    \"properties\": {");
                sb.AppendLine("        \"Caption\": { \"type\": \"string\" }");
                if (count > 1)
                {
                    sb.AppendLine(",");
                    addLevel(count - 1);
                }
                else
                {
                    sb.AppendLine();
                }

                sb.AppendLine("    },");
                sb.AppendLine("    \"required\": [ \"Caption\" ],");
                sb.AppendLine("    \"additionalProperties\": false");
                sb.AppendLine("    }");
                sb.AppendLine("}");
            }

            sb.AppendLine("{");
            sb.AppendLine("  \"type\": \"object\",");
            sb.AppendLine("  \"properties\": {");
            sb.AppendLine("    \"Rows\": {");
            sb.AppendLine("      \"type\": \"array\",");
            sb.AppendLine("      \"items\": {");
            sb.AppendLine("        \"type\": \"object\",");
            sb.AppendLine("        \"properties\": {");

            sb.Append("          \"Caption\": { \"type\": \"string\" }");
            if (maxTreeLevelCount > 1)
            {
                sb.AppendLine(",");
                addLevel(maxTreeLevelCount - 1);
            }
            else
            {
                sb.AppendLine();
            }

            sb.AppendLine("        },");
            sb.AppendLine("        \"required\": [ \"Caption\" ],");
            sb.AppendLine("        \"additionalProperties\": false");
            sb.AppendLine("      }");
            sb.AppendLine("    },");

            sb.AppendLine("    \"additionalProperties\": false");
            sb.AppendLine("  }");
            sb.AppendLine("}");

            return ChatResponseFormat.CreateJsonSchemaFormat(jsonSchemaFormatName: "Chapters",
                jsonSchema: BinaryData.FromBytes(Encoding.UTF8.GetBytes(sb.ToString())));
        }

        // the result may be null
        private FoundPosition SearchTextPosition(List<ITextMap> maps, string text, int startPageIndex)
        {
            // Blank titles are never searched; the caller then keeps the node only if it gets
            // children.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            // The same 72 dpi as the maps; the flags are passed positionally, so their order
            // matters.
            var ftp = new FindTextParams(text, false, true, 72, 72, true);
            // FindIndex returns -1 when no map has startPageIndex, and then the loop starts at 0
            // and searches all maps. This also covers the -1 first index of an empty range, where
            // maps is empty and the loop does not run.
            for (int i = maps.FindIndex(m_ => m_.Page.Index == startPageIndex); i < maps.Count; i++)
            {
                FoundPosition fp = null;
                maps[i].FindText(ftp, fp_ =>
                {
                    // Only the first hit on a page is kept; later callbacks are ignored.
                    if (fp == null)
                    {
                        fp = fp_;
                    }
                });
                if (fp != null)
                {
                    // only the first entry;
                    // keep the bounds array; one line may take more than one line
                    // due to substitutions, etc.
                    return fp;
                }
            }

            return null;
        }

        /// <summary>
        /// A class deserialized from the response
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class Sections
        {
            /// <summary>
            /// All subsections.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public List<Section> children { get; set; }
        }

        /// <summary>
        /// A class deserialized from the response
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class Section
        {
            /// <summary>
            /// The title of the section.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string title { get; set; }

            /// <summary>
            /// All subsections.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public List<Section> children { get; set; }
        }

        /// <summary>
        /// Replaces the contents of nodes with one node per section, in order, each linked to the
        /// first occurrence of its title at or after the previous match. A node is kept only if its
        /// title was found or some child survived, so titles the model invented that are not in the
        /// text drop out.
        /// </summary>
        void AddOutlinesV2(GcPdfDocument doc, OutlineNodeCollection nodes, List<Section> sections, List<ITextMap> maps,
            ref int firstPageIndex)
        {
            // Any existing entries in the target collection are discarded first.
            nodes.Clear();
            // The local copy advances past each match, so sibling order follows page order. The
            // ref argument itself is never written.
            int startPageIndex = firstPageIndex;
            foreach (var sec in sections)
            {
                var on = new OutlineNode(sec.title);
                var fp = SearchTextPosition(maps, sec.title, startPageIndex);
                if (fp != null)
                {
                    // A later sibling searches from this page onward, and so do this section's
                    // children.
                    startPageIndex = fp.PageIndex;
                    if (fp.Bounds != null && fp.Bounds.Length > 0)
                    {
                        // One title can span several bound quads, for example a wrapped line, so
                        // their union gives the top of the whole heading.
                        var r = fp.Bounds[0].ToRect();
                        for (int j = 1; j < fp.Bounds.Length; j++)
                        {
                            r = RectangleF.Union(r, fp.Bounds[j].ToRect());
                        }

                        // Only the top of the union is used, so the bookmark scrolls to the
                        // heading line.
                        on.Dest = new DestinationXYZ(doc.Pages[fp.PageIndex], top: r.Top);
                    }
                    else
                    {
                        // With no bounds, the bookmark can only fit the whole page.
                        on.Dest = new DestinationFit(fp.PageIndex);
                    }
                }

                if (sec.children != null && sec.children.Count > 0)
                {
                    // Children start their search at this section's page. If the title was not
                    // found, they start from the last match before it.
                    AddOutlinesV2(doc, on.Children, sec.children, maps, ref startPageIndex);
                }

                if (fp != null || on.Children.Count > 0)
                {
                    nodes.Add(on);
                }
            }
        }

        /// <summary>
        /// The Chapter type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class Chapters
        {
            /// <summary>
            /// Chapters
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public List<Chapter> Rows { get; set; }
        }

        /// <summary>
        /// The Chapter type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class Chapter
        {
            /// <summary>
            /// Caption
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string Caption { get; set; }

            /// <summary>
            /// Children
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public List<Chapter> Children { get; set; }
        }

        /// <summary>
        /// Same algorithm as AddOutlinesV2, for the Chapters/Chapter shape with Caption and
        /// Children.
        /// </summary>
        void AddOutlines(GcPdfDocument doc, OutlineNodeCollection nodes, List<Chapter> chapters, List<ITextMap> maps,
            ref int firstPageIndex)
        {
            nodes.Clear();
            int startPageIndex = firstPageIndex;
            foreach (var ch in chapters)
            {
                var on = new OutlineNode(ch.Caption);
                var fp = SearchTextPosition(maps, ch.Caption, startPageIndex);
                if (fp != null)
                {
                    startPageIndex = fp.PageIndex;
                    if (fp.Bounds != null && fp.Bounds.Length > 0)
                    {
                        var r = fp.Bounds[0].ToRect();
                        for (int j = 1; j < fp.Bounds.Length; j++)
                        {
                            r = RectangleF.Union(r, fp.Bounds[j].ToRect());
                        }

                        on.Dest = new DestinationXYZ(doc.Pages[fp.PageIndex], top: r.Top);
                    }
                    else
                    {
                        on.Dest = new DestinationFit(fp.PageIndex);
                    }
                }

                if (ch.Children != null && ch.Children.Count > 0)
                {
                    AddOutlines(doc, on.Children, ch.Children, maps, ref startPageIndex);
                }

                if (fp != null || on.Children.Count > 0)
                {
                    nodes.Add(on);
                }
            }
        }

        /// <summary>
        /// Asynchronous method.
        /// Returns a summary of the <paramref name="doc"/> document. The result may contain two or
        /// three paragraphs.
        /// </summary>
        /// <param name="doc">
        /// The PDF document to be analyzed by the AI assistant.
        /// </param>
        /// <param name="recognitionAlgorithm">
        /// <para>
        /// Specifies the algorithm to process the text map. This parameter can be one of the following:
        /// <list type="bullet">
        ///   <item>
        ///     <term><see langword="null"/> or <see cref="RecognitionAlgorithm.Default"/></term>
        ///     <description>
        ///     The default algorithm is applied. This means that <see cref="GcPdfDocument.RecognitionAlgorithm"/>
        ///     is set to <see cref="RecognitionAlgorithm.Default"/>.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCR"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.OCR"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.TextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCRTextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm should be applied if available.
        ///     If not, then <see cref="RecognitionAlgorithm.OCR"/> is applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCR"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCRTextOutput"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        /// </list>
        /// </para>
        /// <para>
        /// If <paramref name="recognitionAlgorithm"/> equals <see cref="RecognitionAlgorithm.Default"/>,
        /// then the current <see cref="GcPdfDocument.RecognitionAlgorithm"/> value is used to build text maps for the pages of the document.
        /// Otherwise, the <paramref name="recognitionAlgorithm"/> value is used.
        /// </para>
        /// </param>
        /// <param name="pageRange">
        /// The range of pages processed by the method.
        /// </param>
        /// <param name="cancellationToken">
        /// Use this parameter to cancel the operation.
        /// </param>
        public async Task<string> GetSummary(GcPdfDocument doc,
            RecognitionAlgorithm recognitionAlgorithm = RecognitionAlgorithm.Default,
            OutputRange pageRange = null, CancellationToken cancellationToken = default)
        {
            // Same body as GetAbstract; only the system message differs.
            return await GetSummary(doc, recognitionAlgorithm, pageRange, cancellationToken,
                GetSummaryMessage);
        }

        /// <summary>
        /// Asynchronous method.
        /// Obtains a brief textual representation of the document and returns it as a string.
        /// </summary>
        /// <param name="doc">
        /// The PDF document to be analyzed by the AI assistant.
        /// </param>
        /// <param name="recognitionAlgorithm">
        /// <para>
        /// Specifies the algorithm to process the text map. This parameter can be one of the following:
        /// <list type="bullet">
        ///   <item>
        ///     <term><see langword="null"/> or <see cref="RecognitionAlgorithm.Default"/></term>
        ///     <description>
        ///     The default algorithm is applied. This means that <see cref="GcPdfDocument.RecognitionAlgorithm"/>
        ///     is set to <see cref="RecognitionAlgorithm.Default"/>.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCR"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.OCR"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.TextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCRTextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm should be applied if available.
        ///     If not, then <see cref="RecognitionAlgorithm.OCR"/> is applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCR"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCRTextOutput"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        /// </list>
        /// </para>
        /// <para>
        /// If <paramref name="recognitionAlgorithm"/> equals <see cref="RecognitionAlgorithm.Default"/>,
        /// then the current <see cref="GcPdfDocument.RecognitionAlgorithm"/> value is used to build text maps for the pages of the document.
        /// Otherwise, the <paramref name="recognitionAlgorithm"/> value is used.
        /// </para>
        /// </param>
        /// <param name="pageRange">
        /// The range of pages processed by the method.
        /// </param>
        /// <param name="cancellationToken">
        /// Use this parameter to cancel the operation.
        /// </param>
        public async Task<string> GetAbstract(GcPdfDocument doc,
            RecognitionAlgorithm recognitionAlgorithm = RecognitionAlgorithm.Default,
            OutputRange pageRange = null, CancellationToken cancellationToken = default)
        {
            // Uses GetAbstractMessage as the system message.
            return await GetSummary(doc, recognitionAlgorithm, pageRange, cancellationToken,
                GetAbstractMessage);
        }

        /// <summary>
        /// Asynchronous method.
        /// Restores the document outlines based on statements in the document text.
        /// </summary>
        /// <param name="doc">
        /// The PDF document to be analyzed by the AI assistant.
        /// </param>
        /// <param name="recognitionAlgorithm">
        /// <para>
        /// Specifies the algorithm to process the text map. This parameter can be one of the following:
        /// <list type="bullet">
        ///   <item>
        ///     <term><see langword="null"/> or <see cref="RecognitionAlgorithm.Default"/></term>
        ///     <description>
        ///     The default algorithm is applied. This means that <see cref="GcPdfDocument.RecognitionAlgorithm"/>
        ///     is set to <see cref="RecognitionAlgorithm.Default"/>.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCR"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.OCR"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.TextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCRTextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm should be applied if available.
        ///     If not, then <see cref="RecognitionAlgorithm.OCR"/> is applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCR"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCRTextOutput"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        /// </list>
        /// </para>
        /// <para>
        /// If <paramref name="recognitionAlgorithm"/> equals <see cref="RecognitionAlgorithm.Default"/>,
        /// then the current <see cref="GcPdfDocument.RecognitionAlgorithm"/> value is used to build text maps for the pages of the document.
        /// Otherwise, the <paramref name="recognitionAlgorithm"/> value is used.
        /// </para>
        /// </param>
        /// <param name="outlines">
        /// Outline collection to be restored.
        /// If <see langword="null"/>, then <see cref="GcPdfDocument.Outlines"/> is used.
        /// </param>
        /// <param name="pageRange">
        /// The range of pages processed by the method.
        /// </param>
        /// <param name="cancellationToken">
        /// Use this parameter to cancel the operation.
        /// </param>
        public async Task BuildOutlines(GcPdfDocument doc,
            RecognitionAlgorithm recognitionAlgorithm = RecognitionAlgorithm.OCRTextOutput,
            OutlineNodeCollection outlines = null, OutputRange pageRange = null,
            CancellationToken cancellationToken = default)
        {
            // Text and maps are built in one pass, so pageMaps[k] belongs to the k-th page of the
            // range.
            var docText = new StringBuilder();
            var pageMaps = new List<ITextMap>();
            int firstPageIndex;
            GetDocumentText(doc, recognitionAlgorithm, pageRange, docText, pageMaps, out firstPageIndex);

            var chatClient = GetChatClient();
            // The caller's ResponseFormat is saved so the shared options can be given back
            // unchanged after this request.
            var oldChatResponseFormat = _chatCompletionOptions?.ResponseFormat;
            // If the options are null, a temporary instance takes the schema, and the shared field
            // stays null.
            var cco = _chatCompletionOptions ?? new ChatCompletionOptions();
            // A JSON-schema response format makes the reply parseable as Sections.
            cco.ResponseFormat = CreateChaptersResponseFormatV2();
            try
            {
                var messages = new List<ChatMessage>();
                messages.Add(new SystemChatMessage(BuildOutlinesMessage));
                messages.Add(new UserChatMessage(docText.ToString()));

                var response = await chatClient.CompleteChatAsync(messages, cco, cancellationToken);

                string jsonResultString = ResponseAsString(response);
                Sections resultChapters = null;
                try
                {
                    // The root object's children form the top outline level; its title, if any, is
                    // ignored.
                    resultChapters = JsonSerializer.Deserialize<Sections>(jsonResultString);
                }
                catch (Exception ex)
                {
                    throw new Exception(Strings.CompleteChatUnexpectedResponseInvalidJson, ex);
                }

                // An empty or missing list leaves the existing outlines untouched. Otherwise the
                // target collection is cleared and rebuilt.
                if (resultChapters?.children?.Count > 0)
                {
                    // When outlines is null, the document's own outline collection is replaced.
                    OutlineNodeCollection ons = outlines ?? doc.Outlines;
                    AddOutlinesV2(doc, ons, resultChapters.children, pageMaps, ref firstPageIndex);
                }
            }
            finally
            {
                // Runs even when the request or parsing throws, so later summary or table calls do
                // not inherit the outline schema.
                if (_chatCompletionOptions != null)
                {
                    _chatCompletionOptions.ResponseFormat = oldChatResponseFormat;
                }
            }
        }

        /// <summary>
        /// Asynchronous method.
        /// Attempts to find a table in the document that meets the requirement specified in the
        /// <paramref name="tableRequest"/> parameter.
        /// </summary>
        /// <param name="doc">
        /// The PDF document to be analyzed by the AI assistant.
        /// </param>
        /// <param name="tableRequest">
        /// A text string containing the descriptions of the columns required in the table.
        /// Example: "A 3-column table containing the headers 'Date', 'Description', and 'Amount'."
        /// </param>
        /// <param name="recognitionAlgorithm">
        /// <para>
        /// Specifies the algorithm to process the text map. This parameter can be one of the following:
        /// <list type="bullet">
        ///   <item>
        ///     <term><see langword="null"/> or <see cref="RecognitionAlgorithm.Default"/></term>
        ///     <description>
        ///     The default algorithm is applied. This means that <see cref="GcPdfDocument.RecognitionAlgorithm"/>
        ///     is set to <see cref="RecognitionAlgorithm.Default"/>.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCR"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.OCR"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.TextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm must be applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.OCRTextOutput"/></term>
        ///     <description>
        ///     The <see cref="RecognitionAlgorithm.TextOutput"/> algorithm should be applied if available.
        ///     If not, then <see cref="RecognitionAlgorithm.OCR"/> is applied.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCR"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <term><see cref="RecognitionAlgorithm.NotifyAndOCRTextOutput"/></term>
        ///     <description>
        ///     Reserved, do not use.
        ///     </description>
        ///   </item>
        /// </list>
        /// </para>
        /// <para>
        /// If <paramref name="recognitionAlgorithm"/> equals <see cref="RecognitionAlgorithm.Default"/>,
        /// then the current <see cref="GcPdfDocument.RecognitionAlgorithm"/> value is used to build text maps for the pages of the document.
        /// Otherwise, the <paramref name="recognitionAlgorithm"/> value is used.
        /// </para>
        /// </param>
        /// <param name="pageRange">
        /// The range of pages processed by the method.
        /// </param>
        /// <param name="cancellationToken">
        /// Use this parameter to cancel the operation.
        /// </param>
        public async Task<Table> GetTable(GcPdfDocument doc, string tableRequest,
            RecognitionAlgorithm recognitionAlgorithm = RecognitionAlgorithm.OCRTextOutput,
            OutputRange pageRange = null, CancellationToken cancellationToken = default)
        {
            var docText = GetDocumentText(doc, recognitionAlgorithm, pageRange);
            var chatClient = GetChatClient();
            var messages = new List<ChatMessage>();
            // tableRequest is inserted at {0} of GetTableMessageFmt. Braces in a custom format
            // string must be doubled, or string.Format throws.
            messages.Add(new SystemChatMessage(string.Format(GetTableMessageFmt, tableRequest)));
            messages.Add(new UserChatMessage(docText.ToString()));
            var response = await chatClient.CompleteChatAsync(messages, _chatCompletionOptions, cancellationToken);
            // Returns null when the reply holds no recognisable Markdown table.
            var table = TryParseTextTableResponse(ResponseAsString(response));
            return table;
        }

        /// <summary>
        /// Tries to parse the <paramref name="text"/> string and create a tabular
        /// representation of data from it.
        /// </summary>
        public static Table TryParseTextTableResponse(string text)
        {
            // Matches a Markdown header separator made only of dashes between pipes. For example,
            // "|---|---|---|" gives group 1 once and group 2 twice, so there are 3 columns.
            // Alignment colons or spaces stop it from matching.
            Regex re = new Regex(@"^\|(-+)(?:\|(-+))*\|$", RegexOptions.Compiled);

            // All three newline styles are split, so replies using LF or CRLF parse the same way.
            string[] lines = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

            // Returns the inside of a line that starts and ends with '|', for example "|a|b|"
            // becomes "a|b". Anything else becomes empty.
            string getLine(int index)
            {
                string s = lines[index];
                if (string.IsNullOrEmpty(s) || s.Length < 2)
                {
                    return string.Empty;
                }

                if (s[0] == '|' && s[s.Length - 1] == '|')
                {
                    // this is a table line
                    return s.Substring(1, s.Length - 2);
                }

                return string.Empty;
            }

            // A table needs at least a header, a separator and one more line.
            if (lines.Length <= 2)
            {
                return null;
            }

            int headerSeparatorIndex = -1;
            int colCount = -1;

            // The search starts at 1 because the separator needs a header line above it. Only the
            // first separator counts, so any later tables are ignored.
            for (int i = 1; i < lines.Length; i++)
            {
                var m = re.Match(lines[i]);
                if (m.Success)
                {
                    colCount = 1;
                    if (m.Groups.Count > 2)
                    {
                        // Group 2 repeats, and its Captures count gives the extra columns beyond
                        // the first.
                        colCount += m.Groups[2].Captures.Count;
                    }

                    headerSeparatorIndex = i;
                    break;
                }
            }

            if (headerSeparatorIndex == -1)
            {
                return null;
            }

            var headerLine = getLine(headerSeparatorIndex - 1);

            // The header is split on '|', so a pipe inside a header name adds a column.
            var hlc = headerLine.Split(new[] { '|' });
            // If the header cell count differs from the separator's column count, the reply is not
            // treated as a table.
            if (hlc.Length != colCount)
            {
                return null;
            }

            var table = new Table();
            foreach (var x in hlc)
            {
                table.Cols.Add(new TableCol() { Name = Trim(x) });
            }

            for (int i = headerSeparatorIndex + 1; i < lines.Length; i++)
            {
                var line = getLine(i);
                // Non-table and empty lines between or after rows are skipped rather than ending
                // the table.
                if (!string.IsNullOrEmpty(line))
                {
                    hlc = line.Split(new[] { '|' });

                    var row = new TableRow();
                    table.Rows.Add(row);

                    // Cells are added as split, so a row can hold more or fewer cells than there
                    // are columns.
                    for (int j = 0; j < hlc.Length; j++)
                    {
                        row.Cells.Add(new TableCell() { Text = Trim(hlc[j]) });
                    }
                }
            }

            return table;
        }

        private static string Trim(string s)
        {
            // Null becomes empty, so cell and column text is never null.
            return s?.Trim() ?? string.Empty;
        }
    }

    /// <summary>
    /// Represents a column in a table by its name.
    /// </summary>
    public class TableCol
    {
        /// <summary>
        /// The column name.
        /// </summary>
        public string Name;
    }

    /// <summary>
    /// A row in a table which is represented by a list of <see cref="TableCell"/> objects.
    /// </summary>
    public class TableRow
    {
        /// <summary>
        /// The cells of the row.
        /// </summary>
        public readonly List<TableCell> Cells = new List<TableCell>();
    }

    /// <summary>
    /// A table cell.
    /// </summary>
    public class TableCell
    {
        /// <summary>
        /// The text in the cell.
        /// </summary>
        public string Text;
    }

    /// <summary>
    /// A class representing a table.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// The columns.
        /// </summary>
        public readonly List<TableCol> Cols = new List<TableCol>();

        /// <summary>
        /// The rows.
        /// </summary>
        public readonly List<TableRow> Rows = new List<TableRow>();
    }
}
