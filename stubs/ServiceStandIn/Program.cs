// Stand-in for the remote services the two programs call: the vendor's user/licence, report, crawl,
// update, log-upload and login-history services, and the ad platforms' APIs (Baidu, 360, Sogou) with
// their rank-preview pages and back offices. It is not their code and rebuilds none of them: a plain
// local server, written from the requests the project's own clients send, that answers from the data
// file beside it (standin-data.xml) and writes back what the calls change. The licence login always
// refuses.
//
// mono ServiceStandIn.exe [port] [data file] [--stop-with-input]
//   (defaults: 18090, standin-data.xml beside the exe; with --stop-with-input it ends when its standard
//   input does, so a process that starts it through a pipe takes it down when it ends, however it ends)
using System;
using System.IO;
using System.Threading;

namespace ServiceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18090;
            string dataFile = args.Length > 1 && !args[1].StartsWith("--") ? Path.GetFullPath(args[1])
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.xml");
            Server server = new Server(port, new Store(dataFile));
            server.Start();
            Console.WriteLine("ServiceStandIn: http://127.0.0.1:{0}/ answering from {1}", port, dataFile);
            if (Array.IndexOf(args, "--stop-with-input") < 0)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            while (Console.In.ReadLine() != null)
            {
            }
            Environment.Exit(0);
            return 0;
        }
    }
}
