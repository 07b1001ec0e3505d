// Replacement for the central-model server: `mono ModelServer.exe --root DIR --host HOST --port N`.
// Serves the models under DIR until it is stopped (Ctrl+C or end of the process).
using System;
using System.Threading;

namespace ModelServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = null, host = null;
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--root": root = args[i + 1]; break;
                    case "--host": host = args[i + 1]; break;
                    case "--port": int.TryParse(args[i + 1], out port); break;
                }
            }
            if (root == null || host == null || port <= 0)
            {
                Console.WriteLine("usage: ModelServer.exe --root DIR --host HOST --port N");
                return 2;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (ModelServerHost server = new ModelServerHost(root, host, port))
            {
                server.Service.Called += line => Console.WriteLine(line);
                Console.WriteLine("Model server on {0} serving {1}", server.Address, server.Store.Root);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
