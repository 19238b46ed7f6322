using OpenAI;
using OpenAI.Chat;
using OpenAI.Models;

namespace GrapeCity.Documents.Pdf.AI
{
    /// <summary>
    /// Provides methods for using OpenAI service to obtain summaries, recognizing specific regions in document pages.
    /// </summary>
    public class OpenAIDocumentAssistant : OpenAIDocumentAssistantBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenAIDocumentAssistant"/> class with the specified API key.
        /// </summary>
        /// <param name="apiKey">The API key for authentication.</param>
        public OpenAIDocumentAssistant(string apiKey) : this(new OpenAIClient(apiKey))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenAIDocumentAssistant"/> class with the specified OpenAI client.
        /// </summary>
        /// <param name="client">The OpenAI client.</param>
        public OpenAIDocumentAssistant(OpenAIClient client)
        {
            // The client is kept as given; GetChatClient builds a chat client from it with the
            // Model current at call time.
            _client = client;
        }

        private OpenAIClient _client;

        /// <inheritdoc/>
        protected override ChatClient GetChatClient()
        {
            return _client.GetChatClient(Model);
        }

        /// <inheritdoc/>
        protected override OpenAIModelClient GetOpenAIModelClient()
        {
            return _client.GetOpenAIModelClient();
        }

        /// <summary>
        /// Asynchronous method.
        /// Gets the list of the available models.
        /// </summary>
        public async System.Threading.Tasks.Task<System.ClientModel.ClientResult<OpenAI.Models.OpenAIModelCollection>>
            GetModels()
        {
            // A new model client is requested for each call, so nothing is cached between calls.
            return await GetOpenAIModelClient().GetModelsAsync();
        }

        /// <summary>
        /// Gets the current OpenAI client.
        /// </summary>
        public OpenAIClient Client
        {
            get { return _client; }
        }
    }
}
