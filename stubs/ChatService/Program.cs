// Stand-in chat service, the program: serves the chat routes on 127.0.0.1 until Ctrl+C.
// Usage: ChatService --port N [--models id1,id2]
using System;
using System.Threading;

namespace ChatService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 0;
            string[] models = new string[0];
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    int.TryParse(args[i + 1], out port);
                }
                else if (args[i] == "--models")
                {
                    models = args[i + 1].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                }
            }

            if (port <= 0)
            {
                Console.Error.WriteLine("usage: ChatService --port N [--models id1,id2]");
                return 1;
            }

            using (var server = new ChatServer(port, models))
            {
                server.Start();
                Console.WriteLine("chat stand-in listening on " + server.Url);
                var done = new ManualResetEventSlim();
                Console.CancelKeyPress += (s_, e_) =>
                {
                    e_.Cancel = true;
                    done.Set();
                };
                done.Wait();
            }

            return 0;
        }
    }
}
