// STAND-IN, not the real data service: starts stubs/SvcWcfBddScene4, the in-memory replacement of the
// SvcWcfBddScene4 data service, on localhost at the port given as first argument (8085 by default).
using System;
using System.IO;
using System.Threading;

namespace SvcWcfBddScene4
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            Service service = new Service(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed.xml"));
            service.Start();
            Console.WriteLine("SvcWcfBddScene4 stand-in listening on " + service.Root);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
