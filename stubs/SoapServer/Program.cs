// Stand-in for the maker's web services (version check and usage upload) that JalroRio
// talks to: a small replacement server for this machine.
using System;
using System.Threading;

namespace SoapServer
{
    internal static class Program
    {
        /// <summary>
        /// SoapServer.exe PORT VERSION [FOLDER]: listens on http://127.0.0.1:PORT/ and offers
        /// VERSION (or the version written in the file VERSION names) as the latest version;
        /// uploads are kept in FOLDER (default: "received" in the current directory).
        /// </summary>
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SoapServer.exe PORT VERSION|VERSIONFILE [FOLDER]");
                return 2;
            }
            ReplacementServer server = new ReplacementServer(port, args[1], args.Length > 2 ? args[2] : "received");
            server.Start();
            Console.WriteLine("Listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
