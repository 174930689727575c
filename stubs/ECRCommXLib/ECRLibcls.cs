// Stand-in for the terminal maker's library ECRCommXLib, which can't be had: a small working
// replacement with only the members that ECRProxy's Pos calls. It sends one text line a request to
// the terminal stand-in (stubs/Terminal) over a serial port or a TCP connection and reads its one
// answer line of tab-separated key=value fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace ECRCommXLib
{
	/// <summary>
	/// Thrown by a transaction call when the link fails or the answer does not come in time.
	/// </summary>
	public class TransportException : Exception
	{
		public TransportException(string AMessage, Exception AInner)
			: base(AMessage, AInner)
		{
		}
	}

	/// <summary>
	/// The outcome of the last call: Code 0 on success.
	/// </summary>
	public class ECRResult
	{
		public ECRResult(int ACode, string AMessage)
		{
			this.Code = ACode;
			this.Message = AMessage;
		}

		public int Code { get; }
		public string Message { get; }
	}

	public class ECRLibcls
	{
		public enum eComType
		{
			ETH,
			COM,
		}

		private const int ERR_CODE_LINK = 1;
		private const int ERR_CODE_TRANSPORT = 2;

		private IDisposable m_Link;
		private Stream m_Stream;
		private StreamReader m_Reader;
		private int m_Timeout = System.Threading.Timeout.Infinite;
		private Dictionary<string, string> m_Answer = new Dictionary<string, string>();

		public ECRLibcls(eComType eComType)
		{
		}

		// The link is released when the instance is dropped and collected.
		~ECRLibcls()
		{
			this.m_Link?.Dispose();
		}

		public ECRResult _Result { get; private set; }

		public void setPortComm(string portName, string baudRate)
		{
			this.openLink(() =>
			{
				SerialPort port = new SerialPort(portName, int.Parse(baudRate));
				this.m_Link = port;
				port.Open();
				return port.BaseStream;
			});
		}

		public void setSocketComm(string hostname, int port)
		{
			this.openLink(() =>
			{
				TcpClient client = new TcpClient(hostname, port);
				this.m_Link = client;
				return client.GetStream();
			});
		}

		public void setUserTimeOut(int ms)
		{
			this.m_Timeout = ms;
			this._Result = new ECRResult(0, "Time out set");
		}

		public bool PosPurchase(int amount, int tip, string hostText)
		{
			return this.PosPurchaseMer(amount, tip, 0, hostText);
		}

		// Currency 0 leaves the terminal its own currency.
		public bool PosPurchaseMer(int amount, int tip, int currencyCode, string hostText)
		{
			string text = string.Join(" ", (hostText ?? "").Split('\t', '\r', '\n'));
			return this.exchange($"SALE\t{amount}\t{tip}\t{(currencyCode == 0 ? "" : currencyCode)}\t{text}");
		}

		public bool PosVoid(int invoiceNum)
		{
			return this.exchange($"VOID\t{invoiceNum}");
		}

		public bool PosSettle()
		{
			return this.exchange("SETTLE");
		}

		public void CompletionAcknowledge()
		{
			this.exchange("ACK", false);
		}

		public string getRspCode() => this.m_Answer["rsp"];
		public string getInvoiceNum() => this.m_Answer["invoice"];
		public string getTerminalId() => this.m_Answer["tid"];
		public string GetPAN() => this.m_Answer["pan"];
		public string GetRRN() => this.m_Answer["rrn"];
		public string getMerchantId() => this.m_Answer["mid"];
		public string getAppCode() => this.m_Answer["appcode"];
		public string getHolderName() => this.m_Answer["holder"];
		public string getIssName() => this.m_Answer["issuer"];
		public string getTextHost() => this.m_Answer["text"];
		public int getOperType() => int.Parse(this.m_Answer["oper"]);
		public int getCurrencyCode() => int.Parse(this.m_Answer["currency"]);
		public int getBatchNum() => int.Parse(this.m_Answer["batch"]);
		public int getTotalAmount() => int.Parse(this.m_Answer["total"]);
		public int getAddAmount() => int.Parse(this.m_Answer["add"]);
		public int getNumOfSale(int currencyCode) => int.Parse(this.m_Answer["nsale" + currencyCode]);
		public int getNumOfRefund(int currencyCode) => int.Parse(this.m_Answer["nrefund" + currencyCode]);
		public int getSaleAmount(int currencyCode) => int.Parse(this.m_Answer["asale" + currencyCode]);
		public int getRefundAmount(int currencyCode) => int.Parse(this.m_Answer["arefund" + currencyCode]);

		private void openLink(Func<Stream> connect)
		{
			try
			{
				this.m_Stream = connect();
				this.m_Reader = new StreamReader(this.m_Stream, Encoding.UTF8);
				this._Result = new ECRResult(0, "Link open");
			}
			catch (Exception Ex)
			{
				this._Result = new ECRResult(ECRLibcls.ERR_CODE_LINK, Ex.Message);
			}
		}

		/// <summary>
		/// Sends one request line and, when one is due, reads the answer line. True when the
		/// terminal approves; its code and text are in _Result either way.
		/// </summary>
		private bool exchange(string request, bool answered = true)
		{
			try
			{
				if (this.m_Stream == null)
					throw new IOException("No link is open");
				byte[] data = Encoding.UTF8.GetBytes(request + "\n");
				this.m_Stream.Write(data, 0, data.Length);
				this._Result = new ECRResult(0, "Sent");
				if (!answered)
					return true;
				this.m_Stream.ReadTimeout = this.m_Timeout;
				string line = this.m_Reader.ReadLine() ?? throw new IOException("The terminal closed the link");
				this.m_Answer = line.Split('\t').Select(field => field.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
				this._Result = new ECRResult(int.Parse(this.m_Answer["rsp"]), this.m_Answer["msg"]);
				return this._Result.Code == 0;
			}
			catch (Exception Ex) when (Ex is IOException || Ex is TimeoutException)
			{
				this._Result = new ECRResult(ECRLibcls.ERR_CODE_TRANSPORT, Ex.Message);
				throw new TransportException(Ex.Message, Ex);
			}
		}
	}
}
