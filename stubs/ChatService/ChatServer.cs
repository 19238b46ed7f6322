// Stand-in chat service: a small HTTP server on 127.0.0.1 that answers the routes the OpenAI and
// Azure OpenAI clients call: chat completions (/v1/chat/completions and
// /openai/deployments/{name}/chat/completions) and the model list (/v1/models). Every reply is
// computed from the request by Replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ChatService
{
    /// <summary>
    /// The HTTP server. Models it lists: those given to it, then each model or deployment that a
    /// request named.
    /// </summary>
    public sealed class ChatServer : IDisposable
    {
        private static readonly Regex AzureChatRoute = new Regex(@"^/openai/deployments/([^/]+)/chat/completions$");

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string> _models;
        private int _requestCount;

        /// <summary>
        /// A server for http://127.0.0.1:<paramref name="port"/>/ that lists
        /// <paramref name="models"/>.
        /// </summary>
        public ChatServer(int port, IEnumerable<string> models)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _models = new List<string>(models);
        }

        /// <summary>The root URL of the server, ending with '/'.</summary>
        public string Url { get; }

        /// <summary>Starts serving in the background.</summary>
        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>Stops serving.</summary>
        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                _ = Task.Run(() => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            int status = 200;
            JsonNode reply;
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                var azure = AzureChatRoute.Match(path);
                // The Authorization and api-key headers are never read here, where the real OpenAI
                // and Azure OpenAI services refuse a request without a valid key with 401. The
                // api-version query that Azure OpenAI requires is ignored too.
                if (ctx.Request.HttpMethod == "POST" && (path == "/v1/chat/completions" || azure.Success))
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    reply = Complete(JsonNode.Parse(body), azure.Success ? azure.Groups[1].Value : null);
                }
                else if (ctx.Request.HttpMethod == "GET" && path == "/v1/models")
                {
                    reply = ListModels();
                }
                else
                {
                    status = 404;
                    reply = Error("No route " + ctx.Request.HttpMethod + " " + path + ".");
                }
            }
            catch (Exception ex)
            {
                status = 400;
                reply = Error("Bad request: " + ex.Message);
            }

            var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static JsonNode Error(string message)
        {
            return new JsonObject { ["error"] = new JsonObject { ["message"] = message, ["type"] = "invalid_request_error" } };
        }

        private void Seen(string model)
        {
            lock (_models)
            {
                if (!string.IsNullOrEmpty(model) && !_models.Contains(model))
                {
                    _models.Add(model);
                }
            }
        }

        private JsonNode ListModels()
        {
            var data = new JsonArray();
            lock (_models)
            {
                foreach (var m in _models)
                {
                    // created is always 0 and owned_by always local, unlike the real listing,
                    // which gives each model's creation time and owner.
                    data.Add(new JsonObject { ["id"] = m, ["object"] = "model", ["created"] = 0, ["owned_by"] = "local" });
                }
            }

            return new JsonObject { ["object"] = "list", ["data"] = data };
        }

        /// <summary>
        /// Answers a chat completion request: the system messages are the instruction, the user
        /// messages the text; a max_completion_tokens (or max_tokens) count cuts the reply.
        /// </summary>
        private JsonNode Complete(JsonNode req, string deployment)
        {
            string model = deployment ?? (string)req["model"];
            // Any model or deployment name is accepted and listed afterwards, where the real
            // services answer an unknown one with a 404 error.
            Seen(model);
            var instruction = new StringBuilder();
            var text = new StringBuilder();
            foreach (var msg in req["messages"].AsArray())
            {
                var to = (string)msg["role"] == "user" ? text : instruction;
                var content = msg["content"];
                if (content is JsonArray parts)
                {
                    foreach (var part in parts)
                    {
                        to.Append((string)part["text"]).Append('\n');
                    }
                }
                else
                {
                    to.Append((string)content).Append('\n');
                }
            }

            var format = req["response_format"];
            JsonNode schema = (string)format?["type"] == "json_schema" ? format["json_schema"]?["schema"] : null;
            string answer = Replies.Answer(instruction.ToString(), text.ToString(), schema);

            // Tokens here are runs of non-space characters, not the real tokenizer's units:
            // "Hello, world!" counts 2. So the usage counts, and the point where
            // max_completion_tokens cuts the reply, differ from the real services.
            var tokens = Regex.Matches(answer, @"\S+");
            int? max = (int?)(req["max_completion_tokens"] ?? req["max_tokens"]);
            string finish = "stop";
            if (max.HasValue && tokens.Count > max.Value)
            {
                var last = tokens[Math.Max(0, max.Value - 1)];
                answer = max.Value > 0 ? answer.Substring(0, last.Index + last.Length) : string.Empty;
                finish = "length";
            }

            int promptTokens = Regex.Matches(instruction.ToString() + text, @"\S+").Count;
            int replyTokens = Math.Min(tokens.Count, max ?? int.MaxValue);
            int n = System.Threading.Interlocked.Increment(ref _requestCount);
            return new JsonObject
            {
                ["id"] = "chatcmpl-" + n,
                ["object"] = "chat.completion",
                ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["model"] = model,
                ["choices"] = new JsonArray(new JsonObject
                {
                    ["index"] = 0,
                    ["message"] = new JsonObject { ["role"] = "assistant", ["content"] = answer },
                    ["finish_reason"] = finish,
                }),
                ["usage"] = new JsonObject
                {
                    ["prompt_tokens"] = promptTokens,
                    ["completion_tokens"] = replyTokens,
                    ["total_tokens"] = promptTokens + replyTokens,
                },
            };
        }
    }
}
