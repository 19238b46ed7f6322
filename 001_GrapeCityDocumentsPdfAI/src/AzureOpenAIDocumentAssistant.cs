using System;
using Azure;
using Azure.AI.OpenAI;
using OpenAI.Chat;
using OpenAI.Models;

namespace GrapeCity.Documents.Pdf.AI
{
    /// <summary>
    /// Provides methods for using Azure OpenAI service to obtain summaries, recognizing specific regions in document pages.
    /// </summary>
    public class AzureOpenAIDocumentAssistant : OpenAIDocumentAssistantBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AzureOpenAIDocumentAssistant"/> class with the specified Azure OpenAI endpoint and API key.
        /// </summary>
        /// <param name="endPoint">The URI of the Azure OpenAI endpoint.</param>
        /// <param name="apiKey">The API key for authentication.</param>
        public AzureOpenAIDocumentAssistant(Uri endPoint, string apiKey) : this(
            new AzureOpenAIClient(endPoint, new AzureKeyCredential(apiKey)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AzureOpenAIDocumentAssistant"/> class with the specified Azure OpenAI client.
        /// </summary>
        /// <param name="client">The Azure OpenAI client.</param>
        public AzureOpenAIDocumentAssistant(AzureOpenAIClient client)
        {
            // The client is kept as given; each call to GetChatClient asks it for a new chat
            // client bound to the current Model, so a Model change applies to the next request.
            _client = client;
        }

        private AzureOpenAIClient _client;

        /// <inheritdoc/>
        protected override ChatClient GetChatClient()
        {
            // Model is read on every call, so a change made between requests is used by the next
            // summary, outline or table request.
            return _client.GetChatClient(Model);
        }

        /// <inheritdoc/>
        protected override OpenAIModelClient GetOpenAIModelClient()
        {
            // Azure exposes the model listing through the same client, so no separate credential
            // is needed here.
            return _client.GetOpenAIModelClient();
        }

        /// <summary>
        /// Gets the current Azure OpenAI client.
        /// </summary>
        public AzureOpenAIClient Client
        {
            get { return _client; }
        }
    }
}
