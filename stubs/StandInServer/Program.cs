// Stand-in for the outside MilaRo server (console entry point), written for this project.
// Usage: StandInServer.exe [port] [datafile]   (defaults: 10842, standin.xml beside the exe)
using System;
using System.IO;
using System.Threading;

namespace StandInServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 10842;
			if (args.Length > 0 && !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: StandInServer.exe [port] [datafile]");
				return 2;
			}
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.xml");
			StandIn server = new StandIn(dataFile);
			int bound = server.Start(port);
			Console.WriteLine("StandInServer (stand-in for the MilaRo server) listening on 127.0.0.1:" + bound + ", data " + dataFile);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
