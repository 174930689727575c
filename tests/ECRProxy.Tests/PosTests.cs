/*
 * Runs Pos through IPos against an in-process PaymentTerminal bound to port 0, so the system picks
 * a free loopback port. xUnit builds a new PosTests for each test, so every test gets a fresh
 * terminal with an empty batch and its counters at their start values. Each test opens an Ethernet
 * link with ethPos, runs transactions and checks the result and the properties Pos exposes
 * afterwards.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Terminal;
using Xunit;

namespace ECRProxy.Tests
{
	/// <summary>
	/// Drives Pos through IPos, as a COM client does, over the Ethernet link to a terminal stand-in
	/// of its own on a free loopback port.
	/// </summary>
	public class PosTests
	{
		private const string KEY_PURCHASE = "{DCE62F4A-945F-417D-9999-3FFE897B5E5E}";
		private const string KEY_PURCHASEMER = "{3ED8EC10-DD0D-4BC7-A3C1-1919AE499E7B}";
		private const string KEY_VOID = "{144BF239-D0C1-4EFA-82F0-34BF659657A0}";
		private const string KEY_SUMMARY = "{F0D447DC-4C42-41FC-B6CA-A6E202BBBA6C}";
		private const string KEY_TESTREGCOM = "{79EC989F-3115-4F85-ADE9-9E8A65660910}";

		private readonly PaymentTerminal m_Terminal = new PaymentTerminal(0);

		private static IPos ethPos(int APort)
		{
			IPos pos = new Pos();
			pos.setComType(Pos.eComType.Eth);
			pos.setSocketComm("127.0.0.1", APort);
			return pos;
		}

		[Fact]
		public void PurchaseReadsEveryFieldOfTheApprovedSale()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.True(pos.Purchase(KEY_PURCHASE, 1000, 200, "Table 4", true));
			// The terminal is fresh, so its first sale gets invoice 000001 and RRN 000000000001;
			// the approval code is random, so only its six-digit length is checked.
			Assert.Equal((0, "00", "000001", "000000000001", 6), (pos.CodeError, pos.RspCode, pos.InvoiceNum, pos.RRN, pos.AppCode.Length));
			Assert.Equal(("ECR00001", "000000000012345", "411111******1111", "TEST CARDHOLDER", "VISA"), (pos.TerminalId, pos.MerchantId, pos.PAN, pos.HolderName, pos.IssName));
			Assert.Equal(("Table 4", 1, 704, 1, 1200, 200), (pos.TextHost, pos.OperType, pos.CurrencyCode, pos.BatchNum, pos.TotalAmount, pos.AddAmount));
		}

		[Fact]
		public void PurchaseMerSendsTheCurrency()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.True(pos.PurchaseMer(KEY_PURCHASEMER, 50, 5, Pos.eCurrencyType.Usd, "USD", true));
			Assert.Equal((840, 55, "USD"), (pos.CurrencyCode, pos.TotalAmount, pos.TextHost));
		}

		[Fact]
		public void VoidReturnsTheVoidedSale()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.True(pos.PurchaseMer(KEY_PURCHASEMER, 50, 5, Pos.eCurrencyType.Usd, "USD", true));
			string invoice = pos.InvoiceNum;
			Assert.True(pos.Void(KEY_VOID, int.Parse(invoice)));
			// The terminal answers a void with a copy of the sale whose oper is 2, so invoice,
			// total and currency still match the sale.
			Assert.Equal((invoice, 55, 840, 2), (pos.InvoiceNum, pos.TotalAmount, pos.CurrencyCode, pos.OperType));
		}

		[Fact]
		public void SummaryTotalsTheBatchPerCurrency()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.True(pos.Purchase(KEY_PURCHASE, 1000, 0, "", true));
			Assert.True(pos.PurchaseMer(KEY_PURCHASEMER, 2000, 100, Pos.eCurrencyType.Vnd, "", true));
			Assert.True(pos.Void(KEY_VOID, int.Parse(pos.InvoiceNum)));
			Assert.True(pos.PurchaseMer(KEY_PURCHASEMER, 50, 5, Pos.eCurrencyType.Usd, "", false));
			Assert.True(pos.Summary(KEY_SUMMARY));
			Assert.Equal((2, 3100, 1, 2100), (pos.NumOfSales_VND, pos.SalesAmount_VND, pos.NumOfRefund_VND, pos.RefundAmount_VND));
			Assert.Equal((1, 55, 0, 0), (pos.NumOfSales_USD, pos.SalesAmount_USD, pos.NumOfRefund_USD, pos.RefundAmount_USD));
		}

		[Fact]
		public void TestRegCOMOpensTheLink()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.True(pos.TestRegCOM(KEY_TESTREGCOM));
			Assert.Equal((0, "0"), (pos.CodeError, pos.RspCode));
		}

		[Fact]
		public void AnotherMethodsKeyIsRefused()
		{
			Func<IPos, bool>[] calls =
			{
				pos => pos.Purchase(KEY_PURCHASEMER, 1000, 0, "", true),
				pos => pos.PurchaseMer(KEY_PURCHASE, 1000, 0, Pos.eCurrencyType.Vnd, "", true),
				pos => pos.Void(KEY_SUMMARY, 1),
				pos => pos.Summary(KEY_VOID),
				pos => pos.TestRegCOM(KEY_SUMMARY),
			};
			foreach (Func<IPos, bool> call in calls)
			{
				IPos pos = ethPos(this.m_Terminal.Port);
				Assert.False(call(pos));
				Assert.Equal((-1, "Invalid key"), (pos.CodeError, pos.MessageError));
			}
		}

		[Fact]
		public void VoidOfAnUnknownInvoiceGivesTheTerminalsCode()
		{
			IPos pos = ethPos(this.m_Terminal.Port);
			Assert.False(pos.Void(KEY_VOID, 999));
			Assert.Equal((25, "No such invoice in the open batch", "0"), (pos.CodeError, pos.MessageError, pos.InvoiceNum));
		}

		[Fact]
		public void NothingListeningIsALinkError()
		{
			// Starting on port 0 and stopping at once yields a loopback port with nothing
			// listening, so the connect is refused.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			IPos pos = ethPos(port);
			Assert.False(pos.Purchase(KEY_PURCHASE, 1000, 0, "", true));
			Assert.NotEqual(0, pos.CodeError);
			Assert.Contains("refused", pos.MessageError);
		}

		[Fact]
		public void AMissingSerialPortIsALinkError()
		{
			IPos pos = new Pos();
			pos.setPortComm("/dev/ttyECR-missing", "9600");
			Assert.False(pos.TestRegCOM(KEY_TESTREGCOM));
			Assert.NotEqual(0, pos.CodeError);
			Assert.Contains("/dev/ttyECR-missing", pos.MessageError);
		}

		[Fact]
		public void ASilentTerminalTimesOut()
		{
			// This listener never accepts or answers, so the connection opens yet no reply line
			// comes, and the 300 ms timeout bounds the wait.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			IPos pos = ethPos(((IPEndPoint)silent.LocalEndpoint).Port);
			pos.setUserTimeOut(300);
			Assert.False(pos.Purchase(KEY_PURCHASE, 1000, 0, "", true));
			Assert.Equal(-1, pos.CodeError);
			Assert.NotEmpty(pos.MessageError);
			silent.Stop();
		}
	}
}
