// Stand-in for the vendor's servers, which this machine cannot reach: one HttpListener program on
// this machine that the Ringtone Ripper reaches through http_proxy. It serves the vendor hosts'
// files from www/<host>/<path> and answers the RipperRegistration SOAP service. Billing is not
// rebuilt: a purchase is refused unless a test has set RipperService.PurchasesAccepted.
using System;
using System.IO;
using System.Threading;

namespace RipperServer
{
	public class Program
	{
		/// <summary>
		/// RipperServer PORT [WWW-FOLDER]: serves until stdin closes or the process is ended.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: RipperServer PORT [WWW-FOLDER]");
				return 2;
			}
			string www = (args.Length > 1) ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");
			RipperService service = new RipperService(www, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
			service.Start(int.Parse(args[0]));
			Console.WriteLine("RipperServer listening on 127.0.0.1:" + args[0]);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
