// Stand-in for the vendor's servers: the file host and the RipperRegistration SOAP service (SOAP
// 1.1, document/literal), members kept in memory. See Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace RipperServer
{
	public class RipperService
	{
		const string Ns = "http://mediasvc.example/";

		private HttpListener m_Listener;
		private string m_Www;
		private string m_Data;
		private bool m_PurchasesAccepted = false;
		private Random m_Random = new Random();
		private Dictionary<string, string> m_Pins = new Dictionary<string, string>();
		private Dictionary<string, string> m_Passwords = new Dictionary<string, string>();
		private Dictionary<string, int> m_MemberIds = new Dictionary<string, int>();

		/// <summary>Each LogStatistic call as "number,type,counter".</summary>
		public readonly List<string> Statistics = new List<string>();

		public RipperService(string wwwFolder, string dataFolder)
		{
			m_Www = wwwFolder;
			m_Data = dataFolder;
		}

		public string DataFolder
		{
			get { return m_Data; }
		}

		/// <summary>
		/// Whether the billing stand-in takes payments; only tests set it.
		/// </summary>
		public bool PurchasesAccepted
		{
			get { return m_PurchasesAccepted; }
			set { m_PurchasesAccepted = value; }
		}

		public void Start(int port)
		{
			m_Listener = new HttpListener();
			// The program's requests come through the proxy setting with the vendor's host names.
			m_Listener.Prefixes.Add("http://*:" + port + "/");
			m_Listener.Start();
			m_Listener.BeginGetContext(OnContext, null);
		}

		public void Stop()
		{
			m_Listener.Close();
		}

		private void OnContext(IAsyncResult ar)
		{
			HttpListenerContext context;
			try
			{
				context = m_Listener.EndGetContext(ar);
				m_Listener.BeginGetContext(OnContext, null);
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
					AnswerSoap(context);
				else
					ServeFile(context);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}

		private void ServeFile(HttpListenerContext context)
		{
			string path = Path.Combine(m_Www, context.Request.Url.Host, context.Request.Url.AbsolutePath.TrimStart('/'));
			if (path.Contains("..") || !File.Exists(path))
			{
				context.Response.StatusCode = 404;
				return;
			}
			byte[] data = File.ReadAllBytes(path);
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
		}

		private void AnswerSoap(HttpListenerContext context)
		{
			XmlDocument request = new XmlDocument();
			request.Load(context.Request.InputStream);
			XmlNamespaceManager nsm = new XmlNamespaceManager(request.NameTable);
			nsm.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
			XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
			Dictionary<string, string> args = new Dictionary<string, string>();
			foreach (XmlNode arg in call.ChildNodes)
			{
				if (arg.NodeType == XmlNodeType.Element)
					args[arg.LocalName] = arg.InnerText;
			}
			string result = Call(call.LocalName, args);

			string body = (result == null)
				? String.Format("<{0}Response xmlns=\"{1}\" />", call.LocalName, Ns)
				: String.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", call.LocalName, Ns, System.Security.SecurityElement.Escape(result));
			byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Runs one service method; null for a method that returns nothing.
		/// </summary>
		private string Call(string method, Dictionary<string, string> args)
		{
			lock (this)
			{
				switch (method)
				{
					case "LogStatistic":
						string stat = String.Format("{0},{1},{2}", Arg(args, "cellPhoneNumber"), Arg(args, "typeid"), Arg(args, "Counter"));
						Statistics.Add(stat);
						Console.WriteLine("LogStatistic " + stat);
						return null;
					case "RegisterUser_WebSrvc":
						string number = Arg(args, "MobileNumber");
						if (number.Length != 10 || !IsDigits(number))
							return "In-Valid Mobile Number";
						if (m_Passwords.ContainsKey(number))
							return "Already Subscribed";
						string pin = m_Random.Next(1000, 10000).ToString();
						m_Pins[number] = pin;
						Console.WriteLine("SMS to " + number + ": your PIN is " + pin);
						return pin;
					case "Create_UserPurchase_WebSrvc":
						string buyer = Arg(args, "MobileNumber");
						string expected;
						if (!m_Pins.TryGetValue(buyer, out expected) || expected != Arg(args, "TextPinCode"))
							return "Catch Password";
						if (!m_PurchasesAccepted)
							return "Error Running Billing";
						m_Pins.Remove(buyer);
						string password = m_Random.Next(100000, 1000000).ToString();
						m_Passwords[buyer] = password;
						m_MemberIds[buyer] = m_MemberIds.Count + 1;
						return password;
					case "LoginUser":
						return IsMember(Arg(args, "UserName"), Arg(args, "Password")) ? m_MemberIds[Arg(args, "UserName")].ToString() : "-10";
					case "UploadFile":
						if (!IsMember(Arg(args, "UserName"), Arg(args, "Password")))
							return "1";
						string folder = Path.Combine(m_Data, Arg(args, "UserName"));
						Directory.CreateDirectory(folder);
						File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(Arg(args, "FileName"))), Convert.FromBase64String(Arg(args, "FileData")));
						return "0";
					default:
						throw new NotSupportedException("No service method " + method);
				}
			}
		}

		private bool IsMember(string number, string password)
		{
			string known;
			return m_Passwords.TryGetValue(number, out known) && known == password;
		}

		private static bool IsDigits(string text)
		{
			foreach (char c in text)
			{
				if (c < '0' || c > '9')
					return false;
			}
			return true;
		}

		private static string Arg(Dictionary<string, string> args, string name)
		{
			string value;
			return args.TryGetValue(name, out value) ? value : "";
		}
	}
}
