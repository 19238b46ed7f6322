/*
 * Holds the messages of exceptions thrown when a chat completion reply can't be used.
 */
namespace GrapeCity.Documents.Pdf.AI
{
    internal static class Strings
    {
        /// <summary>
        /// Its {0} takes the finish reason of any reply that did not end with Stop.
        /// </summary>
        public static string CompleteChatUnexpectedResponseFinishReason =
            "CompleteChat(...) unexpected response, FinishReason=[{0}].";

        public static string CompleteChatUnexpectedResponseContent =
            "CompleteChat(...) unexpected/unknown response content.";

        public static string CompleteChatUnexpectedResponseInvalidJson =
            "CompleteChat(...) returns invalid JSON response.";
    }
}
