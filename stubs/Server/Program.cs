// Runs the backend stand-in alone: dotnet run --project stubs/Server -- [port] (default 8080).
// Serves on 127.0.0.1 until Enter or until killed.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = BackendServer.Start(args.Length > 0 ? int.Parse(args[0]) : 8080))
            {
                Console.WriteLine("Backend stand-in listening on " + server.Url + " (Enter stops it)");
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
