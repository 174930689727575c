// Stand-in for the card-payment terminal (a device), not the real one: a console program that
// listens on 127.0.0.1 and answers the stand-in ECRCommXLib (stubs/ECRCommXLib), one text line a
// request and one a reply, computing each answer from the requests it got. The open batch lives in
// memory; it reads one test card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Terminal
{
	public class PaymentTerminal
	{
		private const string TERMINAL_ID = "ECR00001";
		private const string MERCHANT_ID = "000000000012345";
		// The one test card
		private const string CARD_PAN = "411111******1111";
		private const string CARD_HOLDER = "TEST CARDHOLDER";
		private const string CARD_ISSUER = "VISA";
		private const int OPER_SALE = 1;
		private const int OPER_VOID = 2;
		private static readonly int[] CURRENCIES = { 704, 840 };

		private readonly TcpListener m_Listener;
		private readonly object m_Lock = new object();
		private readonly Dictionary<int, Dictionary<string, string>> m_Sales = new Dictionary<int, Dictionary<string, string>>();
		private readonly HashSet<int> m_Voided = new HashSet<int>();
		private int m_BatchNum = 1;
		private int m_LastInvoice;
		private long m_LastRRN;

		public PaymentTerminal(int APort)
		{
			this.m_Listener = new TcpListener(IPAddress.Loopback, APort);
			this.m_Listener.Start();
			this.Port = ((IPEndPoint)this.m_Listener.LocalEndpoint).Port;
			new Thread(this.acceptConnections) { IsBackground = true }.Start();
		}

		public int Port { get; }

		public static void Main(string[] args)
		{
			PaymentTerminal terminal = new PaymentTerminal(args.Length > 0 ? int.Parse(args[0]) : 1250);
			Console.WriteLine($"Terminal stand-in listening on 127.0.0.1:{terminal.Port}");
			Thread.Sleep(Timeout.Infinite);
		}

		// Each connection is served on its own, so a new one is taken while an old one is released.
		private void acceptConnections()
		{
			while (true)
			{
				TcpClient client = this.m_Listener.AcceptTcpClient();
				new Thread(() => this.serve(client)) { IsBackground = true }.Start();
			}
		}

		private void serve(TcpClient AClient)
		{
			using (AClient)
			using (StreamReader reader = new StreamReader(AClient.GetStream(), Encoding.UTF8))
			using (StreamWriter writer = new StreamWriter(AClient.GetStream(), new UTF8Encoding(false)) { AutoFlush = true })
			{
				try
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string reply;
						lock (this.m_Lock)
							reply = this.answer(line.Split('\t', 5));
						if (reply != null)
							writer.Write(reply + "\n");
					}
				}
				catch (IOException)
				{
					// The ECR dropped the link
				}
			}
		}

		private string answer(string[] ARequest)
		{
			switch (ARequest[0])
			{
				case "SALE":
					int amount = int.Parse(ARequest[1]), tip = int.Parse(ARequest[2]);
					if (amount <= 0)
						return reply("13", "Invalid amount");
					Dictionary<string, string> sale = new Dictionary<string, string>
					{
						["invoice"] = (++this.m_LastInvoice).ToString("D6"),
						["rrn"] = (++this.m_LastRRN).ToString("D12"),
						["appcode"] = Random.Shared.Next(1000000).ToString("D6"),
						["batch"] = this.m_BatchNum.ToString(),
						["total"] = (amount + tip).ToString(),
						["add"] = tip.ToString(),
						["text"] = ARequest[4],
						["currency"] = ARequest[3] == "" ? "704" : ARequest[3],
						["oper"] = OPER_SALE.ToString(),
						["tid"] = TERMINAL_ID,
						["mid"] = MERCHANT_ID,
						["pan"] = CARD_PAN,
						["holder"] = CARD_HOLDER,
						["issuer"] = CARD_ISSUER,
					};
					this.m_Sales[this.m_LastInvoice] = sale;
					return reply("00", "Approved", sale);
				case "VOID":
					int invoice = int.Parse(ARequest[1]);
					if (!this.m_Sales.TryGetValue(invoice, out Dictionary<string, string> voided))
						return reply("25", "No such invoice in the open batch");
					if (!this.m_Voided.Add(invoice))
						return reply("12", "Invoice already voided");
					return reply("00", "Approved", new Dictionary<string, string>(voided) { ["oper"] = OPER_VOID.ToString() });
				case "SETTLE":
					Dictionary<string, string> totals = new Dictionary<string, string> { ["batch"] = this.m_BatchNum.ToString() };
					foreach (int currency in CURRENCIES)
					{
						List<KeyValuePair<int, Dictionary<string, string>>> sales = this.m_Sales.Where(s => s.Value["currency"] == currency.ToString()).ToList();
						List<KeyValuePair<int, Dictionary<string, string>>> voids = sales.Where(s => this.m_Voided.Contains(s.Key)).ToList();
						totals["nsale" + currency] = sales.Count.ToString();
						totals["asale" + currency] = sales.Sum(s => int.Parse(s.Value["total"])).ToString();
						totals["nrefund" + currency] = voids.Count.ToString();
						totals["arefund" + currency] = voids.Sum(s => int.Parse(s.Value["total"])).ToString();
					}
					this.m_Sales.Clear();
					this.m_Voided.Clear();
					this.m_BatchNum++;
					return reply("00", "Settled", totals);
				case "ACK":
					return null;
				default:
					return reply("12", "Invalid transaction");
			}
		}

		private static string reply(string ARspCode, string AMessage, Dictionary<string, string> AFields = null)
		{
			IEnumerable<string> fields = (AFields ?? new Dictionary<string, string>()).Select(f => f.Key + "=" + f.Value);
			return string.Join("\t", new[] { "rsp=" + ARspCode, "msg=" + AMessage }.Concat(fields));
		}
	}
}
