/*
 * Declares the dual COM contract of the proxy, so callers can bind early through the vtable or
 * late through IDispatch using the fixed DispId numbers. Callers set the connection with the
 * setters, run one of the key-guarded transaction methods, which report success as a bool, and
 * then read the outcome from the read-only properties, which hold the error details and the fields
 * returned by the terminal.
 */
using System;

namespace ECRProxy
{
	/// <summary>
	/// Interface for COM
	/// </summary>
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IPos
	{
		#region Memory positions 01-04 -> Connection methods
		/// <summary>
		/// Each member has a fixed DispId, and late-bound callers reach members by these numbers,
		/// so changing a number changes what existing callers invoke.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		void setComType(Pos.eComType eComType);
		[System.Runtime.InteropServices.DispId(2)]
		void setUserTimeOut(int ATimeout);
		[System.Runtime.InteropServices.DispId(3)]
		void setPortComm(string APortName, string ABaudRate);
		[System.Runtime.InteropServices.DispId(4)]
		void setSocketComm(string AHostname, int APortNumber);
		#endregion

		#region Memory positions 05-29 -> Transaction Info
		/// <summary>
		/// Non-zero after a failed call; MessageError carries the matching text.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		int CodeError
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(6)]
		string MessageError
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(7)]
		string RspCode
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(8)]
		string InvoiceNum
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(9)]
		string TerminalId
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(10)]
		string PAN // Personal Account Number
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(11)]
		string RRN // Retrieval Reference Number
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(12)]
		string MerchantId
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(13)]
		string AppCode
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(14)]
		string HolderName
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(15)]
		string IssName
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(16)]
		string TextHost
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(17)]
		int OperType
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(18)]
		int CurrencyCode
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(19)]
		int BatchNum
		{
			get;
		}
		/// <summary>
		/// Like the other per-currency totals, this is filled only by Summary.
		/// </summary>
		[System.Runtime.InteropServices.DispId(20)]
		int TotalAmount
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(21)]
		int AddAmount
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(22)]
		int NumOfSales_VND
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(23)]
		int NumOfRefund_VND
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(24)]
		int SalesAmount_VND
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(25)]
		int RefundAmount_VND
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(26)]
		int NumOfSales_USD
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(27)]
		int NumOfRefund_USD
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(28)]
		int SalesAmount_USD
		{
			get;
		}
		[System.Runtime.InteropServices.DispId(29)]
		int RefundAmount_USD
		{
			get;
		}
		#endregion

		#region Memory positions 30-34 -> Transaction Methods
		/// <summary>
		/// Each transaction method takes a key string that must match a value fixed in the
		/// implementation, returns false on failure and leaves the details in CodeError and
		/// MessageError.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		bool Purchase(string AKey, int AMainAmount, int ATipAmount, string AHostText, bool AutoConfirm);
		[System.Runtime.InteropServices.DispId(31)]
		bool PurchaseMer(string AKey, int AMainAmount, int ATipAmount, Pos.eCurrencyType eCurrencyType, string AHostText, bool AutoConfirm);
		[System.Runtime.InteropServices.DispId(32)]
		bool Void(string AKey, int AInvoiceNum);
		[System.Runtime.InteropServices.DispId(33)]
		bool Summary(string AKey);
		/// <summary>
		/// Only checks that a connection to the terminal can be opened and configured.
		/// </summary>
		[System.Runtime.InteropServices.DispId(34)]
		bool TestRegCOM(string AKey);
		#endregion
	}
}
