// Stands in for the update servers the clients talk to (the TALTANOR proxy web service, the OUS
// software service and the product update service) and for their file hosts, on this machine
// only. Start: UpdateServer.exe <port> <data folder>. It listens on http://127.0.0.1:<port>/.
using System;
using System.IO;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe <port> <data folder>");
                return 2;
            }
            int port = int.Parse(args[0]);
            string folder = Path.GetFullPath(args[1]);
            if (!Directory.Exists(folder))
            {
                Console.Error.WriteLine("data folder not found: " + folder);
                return 2;
            }
            using (UpdateHttpServer server = new UpdateHttpServer(port, folder))
            {
                server.Log = Console.Out;
                server.Start();
                Console.WriteLine("Update server on {0} serving {1}", server.BaseUrl, folder);
                Console.Out.Flush();
                // Runs until the process is stopped.
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
