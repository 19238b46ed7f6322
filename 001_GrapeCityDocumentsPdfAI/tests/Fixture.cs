using System;
using System.ClientModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ChatService;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.AI;
using OpenAI;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace PdfAI.Tests
{
    /// <summary>
    /// The chat stand-in on a free loopback port, shared by the tests, and the PDFs they read.
    /// </summary>
    public sealed class Fixture : IDisposable
    {
        public Fixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new ChatServer(port, new[] { "listed-model" });
            Server.Start();
        }

        public ChatServer Server { get; }

        public OpenAIDocumentAssistant OpenAI()
        {
            return new OpenAIDocumentAssistant(new OpenAIClient(new ApiKeyCredential("test"),
                new OpenAIClientOptions { Endpoint = new Uri(new Uri(Server.Url), "v1") }));
        }

        public AzureOpenAIDocumentAssistant Azure()
        {
            return new AzureOpenAIDocumentAssistant(new Uri(Server.Url), "test");
        }

        public void Dispose()
        {
            Server.Dispose();
        }

        public const double FontSize = 11, FirstBaseline = 770, LineStep = 16;

        /// <summary>
        /// An A4 PDF with the given pages of lines; a tab in a line starts the next table column.
        /// The n-th line of a page has its baseline at FirstBaseline - n * LineStep.
        /// </summary>
        public static GcPdfDocument Pdf(params string[][] pages)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (var lines in pages)
            {
                var page = builder.AddPage(PageSize.A4);
                for (int n = 0; n < lines.Length; n++)
                {
                    var cells = lines[n].Split('\t');
                    for (int c = 0; c < cells.Length; c++)
                    {
                        page.AddText(cells[c], FontSize, new PdfPoint(72 + 150 * c, FirstBaseline - n * LineStep), font);
                    }
                }
            }

            var doc = new GcPdfDocument();
            doc.Load(new MemoryStream(builder.Build()));
            return doc;
        }
    }
}
