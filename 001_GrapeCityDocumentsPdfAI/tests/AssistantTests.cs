using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.AI;
using Xunit;

namespace PdfAI.Tests
{
    public class AssistantTests : IClassFixture<Fixture>
    {
        private readonly Fixture _f;

        public AssistantTests(Fixture f)
        {
            _f = f;
        }

        /// <summary>
        /// Shared by the table tests; the three header names match the tab-separated header line in
        /// Report.
        /// </summary>
        private const string TableRequest = "A 3-column table containing the headers 'Crop', 'Plot', and 'Weight'";

        // Page 1: two top-level sections, one subsection and a table; page 2: a third section.
        private static GcPdfDocument Report()
        {
            return Fixture.Pdf(new[]
            {
                "Annual Report of the Garden Club",
                "1 Introduction",
                "The garden club grew vegetables in three plots this year.",
                "Members of the club met every week to water the plots.",
                "1.1 Members",
                "The club had twelve members who shared the plot work.",
                "2 Harvest",
                "The harvest of the club was larger than in any earlier year.",
                "Crop\tPlot\tWeight",
                "Beans\tNorth\t40 kg",
                "Carrots\tSouth\t25 kg",
            }, new[]
            {
                "3 Plans",
                "The club plans to add a fourth plot next year.",
            });
        }

        private static string[] Titles(OutlineNodeCollection nodes)
        {
            return nodes.Select(n_ => n_.Title).ToArray();
        }

        // The top of a heading on the n-th line of a page, in points from the top of an A4 page: just
        // above its baseline.
        private static void AssertTop(int line, DestinationXYZ dest)
        {
            double baseline = 842 - (Fixture.FirstBaseline - line * Fixture.LineStep);
            Assert.InRange(dest.Top.Value, baseline - Fixture.FontSize * 1.2, baseline - Fixture.FontSize * 0.5);
        }

        [Fact]
        public async Task Summary_HasOneSentenceOfEachSection()
        {
            var summary = await _f.OpenAI().GetSummary(Report());
            // Paragraphs are separated by blank lines. The report has three top-level sections, so
            // three paragraphs are expected, and the last one is the only sentence under "3
            // Plans".
            var paragraphs = summary.Split("\n\n");
            Assert.Equal(3, paragraphs.Length);
            Assert.Equal("The club plans to add a fourth plot next year.", paragraphs[2]);
        }

        [Fact]
        public async Task Abstract_IsTwoSentencesOfTheText()
        {
            var doc = Report();
            // Text of every page joined together, so a sentence from page 2 can be found as well.
            var text = string.Concat(doc.Pages.Select(p_ => p_.GetText(true)));
            // Splitting on ". " leaves the final period on the last sentence, which is why each
            // part is trimmed before it is searched for in the text.
            var sentences = (await _f.OpenAI().GetAbstract(doc)).Split(". ");
            Assert.Equal(2, sentences.Length);
            Assert.All(sentences, s_ => Assert.Contains(s_.TrimEnd('.'), text));
        }

        [Fact]
        public async Task BuildOutlines_PointsEachNodeAtItsHeading()
        {
            var doc = Report();
            await _f.OpenAI().BuildOutlines(doc);
            Assert.Equal(new[] { "1 Introduction", "2 Harvest", "3 Plans" }, Titles(doc.Outlines));
            Assert.Equal(new[] { "1.1 Members" }, Titles(doc.Outlines[0].Children));
            var intro = (DestinationXYZ)doc.Outlines[0].Dest;
            var members = (DestinationXYZ)doc.Outlines[0].Children[0].Dest;
            var plans = (DestinationXYZ)doc.Outlines[2].Dest;
            // Page indexes are zero-based, so "3 Plans" on the second page has index 1.
            Assert.Equal(new[] { 0, 0, 1 }, new[] { intro.PageIndex, members.PageIndex, plans.PageIndex });
            AssertTop(1, intro);
            AssertTop(4, members);
            AssertTop(0, plans);
        }

        [Fact]
        public async Task GetTable_ReadsTheRequestedColumns()
        {
            var table = await _f.OpenAI().GetTable(Report(), TableRequest);
            Assert.Equal(new[] { "Crop", "Plot", "Weight" }, table.Cols.Select(c_ => c_.Name));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new[] { "Carrots", "South", "25 kg" }, table.Rows[1].Cells.Select(c_ => c_.Text));
        }

        [Fact]
        public async Task GetModels_ListsTheModelsOfTheService()
        {
            var assistant = _f.OpenAI();
            assistant.Model = "asked-model";
            await assistant.GetAbstract(Report());
            var ids = (await assistant.GetModels()).Value.Select(m_ => m_.Id).ToList();
            Assert.Contains("listed-model", ids);
            Assert.Contains("asked-model", ids);
        }

        [Fact]
        public async Task Azure_RunsTheChatJobsOnTheCurrentDeployment()
        {
            var assistant = _f.Azure();
            var doc = Report();
            // The deployment is read from Model at each call: the outline runs on deployment-a,
            // the table on deployment-b, and both names must then show in the list read through
            // the OpenAI client on the same server.
            assistant.Model = "deployment-a";
            await assistant.BuildOutlines(doc);
            Assert.Equal(3, doc.Outlines.Count);
            assistant.Model = "deployment-b";
            Assert.Equal(2, (await assistant.GetTable(doc, TableRequest)).Rows.Count);
            var ids = (await _f.OpenAI().GetModels()).Value.Select(m_ => m_.Id).ToList();
            Assert.Contains("deployment-a", ids);
            Assert.Contains("deployment-b", ids);
        }

        [Fact]
        public async Task CutReply_Throws()
        {
            var assistant = _f.OpenAI();
            // Three output tokens cut the reply short, and the assistant must turn the Length
            // finish reason into this exact message.
            assistant.ChatCompletionOptions.MaxOutputTokenCount = 3;
            var ex = await Assert.ThrowsAsync<Exception>(() => assistant.GetSummary(Report()));
            Assert.Equal("CompleteChat(...) unexpected response, FinishReason=[Length].", ex.Message);
        }

        [Fact]
        public async Task OutlineReplyNotJson_ThrowsAndRestoresTheResponseFormat()
        {
            var assistant = _f.OpenAI();
            // Swapping the outline prompt for a table request makes the reply non-JSON. The test
            // then requires a JsonException as the inner exception and a null ResponseFormat
            // afterwards, so the format set for the outline call must be reset even when parsing
            // fails.
            assistant.BuildOutlinesMessage = "Return the table of the crops.";
            var ex = await Assert.ThrowsAsync<Exception>(() => assistant.BuildOutlines(Report()));
            Assert.Equal("CompleteChat(...) returns invalid JSON response.", ex.Message);
            Assert.IsAssignableFrom<JsonException>(ex.InnerException);
            Assert.Null(assistant.ChatCompletionOptions.ResponseFormat);
        }

        [Fact]
        public async Task GetTable_NoTableInText_GivesNull()
        {
            var doc = Fixture.Pdf(new[] { "1 Notes", "The club has no table of crops yet." });
            Assert.Null(await _f.OpenAI().GetTable(doc, TableRequest));
        }

        [Fact]
        public void TableReply_SeparatorWithAlignment_IsNoTable()
        {
            var reply = "| Crop | Plot |\n|:-----|-----:|\n| Beans | North |\n| Carrots | South |";
            // Static parse with no server: a separator row carrying alignment colons makes the
            // reply count as no table.
            Assert.Null(OpenAIDocumentAssistantBase.TryParseTextTableResponse(reply));
        }

        [Fact]
        public async Task BuildOutlines_PageRange_ReadsOnlyItsPages()
        {
            var doc = Report();
            // OutputRange is given in page numbers, and the assertion shows that page 2 maps to
            // page index 1. Only "3 Plans" is read, so the sections of page 1 are absent.
            await _f.OpenAI().BuildOutlines(doc, pageRange: new OutputRange(2, 2));
            Assert.Equal(new[] { "3 Plans" }, Titles(doc.Outlines));
            Assert.Equal(1, doc.Outlines[0].Dest.PageIndex);
        }

        [Fact]
        public async Task BuildOutlines_TitleNotInText_KeepsTheNodeOnlyForItsChildren()
        {
            // Headings 2 and 3 wrap onto the next page: the reply joins them, but no page holds the
            // whole title.
            var doc = Fixture.Pdf(new[]
            {
                "1 Overview",
                "The survey asked the offices about their sales.",
                "2 Results of the survey of",
            }, new[]
            {
                "regional offices",
                "2.1 Sales",
                "Sales rose in every office.",
                "3 Notes on the",
            }, new[]
            {
                "final figures",
                "The figures are final.",
            });
            // "2 Results..." is kept with a null Dest only because it has the child "2.1 Sales".
            // "3 Notes on the final figures" has neither a matching page nor children, so only two
            // top-level titles remain.
            await _f.OpenAI().BuildOutlines(doc);
            Assert.Equal(new[] { "1 Overview", "2 Results of the survey of regional offices" }, Titles(doc.Outlines));
            Assert.Null(doc.Outlines[1].Dest);
            Assert.Equal(new[] { "2.1 Sales" }, Titles(doc.Outlines[1].Children));
            Assert.Equal(1, doc.Outlines[1].Children[0].Dest.PageIndex);
        }
    }
}
