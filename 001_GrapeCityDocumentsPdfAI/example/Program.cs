// Example: runs every assistant job on a PDF against the chat service at the endpoint that
// --endpoint or PDFAI_ENDPOINT gives (the stand-in in stubs/ChatService, for instance).
// Usage: Example FILE.pdf "TABLE REQUEST" [--azure] [--endpoint URL]
using System;
using System.ClientModel;
using System.IO;
using System.Threading.Tasks;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.AI;
using OpenAI;

namespace Example
{
    internal static class Program
    {
        /// <summary>
        /// Returns 1 for a usage error and 0 after all jobs have printed.
        /// </summary>
        private static async Task<int> Main(string[] args)
        {
            // The endpoint starts from PDFAI_ENDPOINT, so a later --endpoint argument overrides
            // it.
            string file = null, tableRequest = null, endpoint = Environment.GetEnvironmentVariable("PDFAI_ENDPOINT");
            bool azure = false;
            // The first plain argument is the file and any later one replaces tableRequest, so the
            // last one wins. A trailing --endpoint with no value after it is taken as a plain
            // argument.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--azure")
                {
                    azure = true;
                }
                else if (args[i] == "--endpoint" && i + 1 < args.Length)
                {
                    endpoint = args[++i];
                }
                else if (file == null)
                {
                    file = args[i];
                }
                else
                {
                    tableRequest = args[i];
                }
            }

            if (file == null || tableRequest == null || string.IsNullOrEmpty(endpoint))
            {
                Console.Error.WriteLine("usage: Example FILE.pdf \"TABLE REQUEST\" [--azure] [--endpoint URL]");
                Console.Error.WriteLine("(the endpoint may come from PDFAI_ENDPOINT instead; the key from PDFAI_API_KEY)");
                return 1;
            }

            var root = new Uri(endpoint.TrimEnd('/') + "/");
            // "none" stands in for the key so the credential can still be built when PDFAI_API_KEY
            // is unset.
            string key = Environment.GetEnvironmentVariable("PDFAI_API_KEY") ?? "none";
            var openAI = new OpenAIDocumentAssistant(new OpenAIClient(new ApiKeyCredential(key),
                new OpenAIClientOptions { Endpoint = new Uri(root, "v1") }));
            // The OpenAI assistant is built even with --azure, because model listing further down
            // always goes through it.
            OpenAIDocumentAssistantBase assistant = azure ? new AzureOpenAIDocumentAssistant(root, key) : openAI;

            var doc = new GcPdfDocument();
            using (var fs = File.OpenRead(file))
            {
                doc.Load(fs);
            }

            Console.WriteLine("Assistant: " + assistant.GetType().Name + ", model " + assistant.Model);
            Console.WriteLine();
            Console.WriteLine("Summary:");
            Console.WriteLine(await assistant.GetSummary(doc));
            Console.WriteLine();
            Console.WriteLine("Abstract:");
            Console.WriteLine(await assistant.GetAbstract(doc));
            Console.WriteLine();
            Console.WriteLine("Outline:");
            // BuildOutlines writes the nodes into doc.Outlines, which PrintOutline then walks.
            await assistant.BuildOutlines(doc);
            PrintOutline(doc.Outlines, "  ");
            Console.WriteLine();
            Console.WriteLine("Table (" + tableRequest + "):");
            var table = await assistant.GetTable(doc, tableRequest);
            // GetTable gives null when the text holds no table that fits the request.
            if (table == null)
            {
                Console.WriteLine("  (no table)");
            }
            else
            {
                Console.WriteLine("  " + string.Join(" | ", table.Cols.ConvertAll(c_ => c_.Name)));
                foreach (var row in table.Rows)
                {
                    Console.WriteLine("  " + string.Join(" | ", row.Cells.ConvertAll(c_ => c_.Text)));
                }
            }

            Console.WriteLine();
            Console.WriteLine("Models:");
            foreach (var m in (await openAI.GetModels()).Value)
            {
                Console.WriteLine("  " + m.Id);
            }

            return 0;
        }

        /// <summary>
        /// Recurses into children and adds two spaces of indent per level. PageIndex is zero-based,
        /// hence the +1; a top is printed only for XYZ destinations that carry one.
        /// </summary>
        private static void PrintOutline(OutlineNodeCollection nodes, string indent)
        {
            foreach (var node in nodes)
            {
                string where = node.Dest == null ? "no destination" : "page " + (node.Dest.PageIndex + 1);
                if (node.Dest is DestinationXYZ xyz && xyz.Top.HasValue)
                {
                    where += ", top " + xyz.Top.Value.ToString("0.0");
                }

                Console.WriteLine(indent + node.Title + " (" + where + ")");
                PrintOutline(node.Children, indent + "  ");
            }
        }
    }
}
