// Starts the stand-in engagement services (see EngagementServer) on 127.0.0.1 until Enter is pressed
// (or, without console input, until the process is ended).
// Usage: EngagementService.exe PORT [EVENT ...]   (the events that have a survey)
using System;
using System.Linq;

namespace EngagementService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using (var server = new EngagementServer(port, args.Skip(1)))
            {
                server.Start();
                Console.WriteLine("GainsightUrl: " + server.GainsightUrl);
                Console.WriteLine("AutodeskUrl:  " + server.AutodeskUrl);
                Console.WriteLine("FeedbackUrl:  " + server.FeedbackUrl);
                Console.WriteLine("Press Enter to stop.");
                if (Console.ReadLine() == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite); // no console input: runs until ended
                }
            }
        }
    }
}
