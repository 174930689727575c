/*
 * Implements the COM-visible terminal proxy by wrapping a fresh ECRLibcls instance for each call.
 * The setters only store connection settings. Each transaction method checks its key, opens a
 * connection through openPosConnection, runs the device call, copies _Result into the error
 * fields, copies the reply through updateTransactionInfo, and always drops the connection in a
 * finally block. Results stay in the fields until the next opened connection resets them, so
 * callers must read the properties before starting another transaction.
 */
using System;
using ECRCommXLib;

namespace ECRProxy
{
	/// <summary>
	/// With ClassInterfaceType.None, COM clients see only the IPos members of objects created
	/// through this ProgId.
	/// </summary>
	[System.Runtime.InteropServices.ProgId("ECRProxy.Pos")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Pos : IPos
	{
		#region Defines
		/// <summary>
		/// Each transaction method compares its AKey to one of these strings with ordinal,
		/// case-sensitive equality; a mismatch fails before any connection is opened.
		/// </summary>
		private const string ECR_KEY_METHOD_PURCHASE = "{DCE62F4A-945F-417D-9999-3FFE897B5E5E}";
		private const string ECR_KEY_METHOD_PURCHASEMER = "{3ED8EC10-DD0D-4BC7-A3C1-1919AE499E7B}";
		private const string ECR_KEY_METHOD_VOID = "{144BF239-D0C1-4EFA-82F0-34BF659657A0}";
		private const string ECR_KEY_METHOD_SUMMARY = "{F0D447DC-4C42-41FC-B6CA-A6E202BBBA6C}";
		private const string ECR_KEY_METHOD_TESTREGCOM = "{79EC989F-3115-4F85-ADE9-9E8A65660910}";
		/// <summary>
		/// Also stored in CodeError when an exception is caught, so -1 alone does not tell a key
		/// mismatch from a thrown error; MessageError holds the text that does.
		/// </summary>
		private const int ERR_CODE_INVALID_KEY = -1;
		private const string ERR_STR_INVALID_KEY = "Invalid key";
		#endregion

		#region Enums
		public enum eComType : int
		{
			Eth = 1,
			Com = 2,
		}

		/// <summary>
		/// Passed to the library as plain ints; these are the ISO 4217 numeric codes for the two
		/// currencies.
		/// </summary>
		public enum eCurrencyType : int
		{
			Vnd = 704,
			Usd = 840,
		}

		public enum ePosOperation : int
		{
			PURCHASE = 1,
			PURCHASE_MER = 2,
			VOID = 3,
			SUMMARY = 4,
			TESTREGCOM = 5,
		}
		#endregion

		#region Variables
		// Transaction Info
		private string m_RspCode;
		/// <summary>
		/// Zero means success; openPosConnection tests this value after each library step to decide
		/// whether to continue.
		/// </summary>
		private int m_CodeError;
		private string m_MessageError;
		private string m_InvoiceNum;
		private string m_TerminalId;
		private string m_PAN;
		private string m_RRN;
		private string m_MerchantId;
		private string m_AppCode;
		private string m_HolderName;
		private string m_IssName;
		private string m_TextHost;
		private int m_OperType;
		private int m_CurrencyCode;
		private int m_BatchNum;
		private int m_TotalAmount;
		private int m_AddAmount;
		private int m_NumOfSales_VND;
		private int m_NumOfRefund_VND;
		private int m_SalesAmount_VND;
		private int m_RefundAmount_VND;
		private int m_NumOfSales_USD;
		private int m_NumOfRefund_USD;
		private int m_SalesAmount_USD;
		private int m_RefundAmount_USD;
		// POS Connection Objects
		private ECRLibcls m_pECRLibcls;
		/// <summary>
		/// This value is read only when openPosConnection creates the library object, so a change
		/// takes effect on the next transaction.
		/// </summary>
		private ECRLibcls.eComType m_eComType;
		private int m_Timeout;
		// POS Connection - COM Info
		private string m_PortName;
		private string m_BaudRate;
		// POS Connection - TCPIP Info
		private string m_Hostname;
		private int m_PortNumber;
		#endregion

		#region Constructors
		/// <summary>
		/// COM activation uses this public parameterless constructor, which defaults to the serial
		/// transport.
		/// </summary>
		public Pos()
			: base()
		{
			this.m_eComType = ECRLibcls.eComType.COM;
			this.setDefaultValues();
		}

		public Pos(eComType eComType)
			: base()
		{
			this.m_eComType = this.castComType(eComType);
			this.setDefaultValues();
		}
		#endregion

		#region Private / Protected methods
		/// <summary>
		/// Any value other than Eth or Com, for example (eComType)7 passed in through COM, falls
		/// back to the serial type.
		/// </summary>
		private ECRLibcls.eComType castComType(eComType eComType)
		{
			switch (eComType)
			{
				case Pos.eComType.Eth:
					return ECRLibcls.eComType.ETH;
				case Pos.eComType.Com:
					return ECRLibcls.eComType.COM;
				default:
					return ECRLibcls.eComType.COM;
			}
		}

		private void resetErrorInfo()
		{
			this.m_CodeError = 0;
			this.m_MessageError = "";
		}

		/// <summary>
		/// Identifier strings reset to "0" and name strings to empty, so after a failed call the
		/// properties still return non-null values.
		/// </summary>
		private void resetTransactionInfo()
		{
			this.m_RspCode = "0";
			this.m_InvoiceNum = "0";
			this.m_TerminalId = "0";
			this.m_PAN = "0";
			this.m_RRN = "0";
			this.m_MerchantId = "0";
			this.m_AppCode = "0";
			this.m_HolderName = "";
			this.m_IssName = "";
			this.m_TextHost = "";
			this.m_OperType = 0;
			this.m_CurrencyCode = 0;
			this.m_BatchNum = 0;
			this.m_TotalAmount = 0;
			this.m_AddAmount = 0;
			this.m_NumOfSales_VND = 0;
			this.m_NumOfRefund_VND = 0;
			this.m_SalesAmount_VND = 0;
			this.m_RefundAmount_VND = 0;
			this.m_NumOfSales_USD = 0;
			this.m_NumOfRefund_USD = 0;
			this.m_SalesAmount_USD = 0;
			this.m_RefundAmount_USD = 0;
		}

		/// <summary>
		/// Copies the reply of the last device call into the fields, and does nothing without a
		/// connection. PURCHASE, PURCHASE_MER and VOID read the per-transaction fields, and SUMMARY
		/// reads the per-currency totals; the other group keeps its reset values. Each getter has
		/// its own try block with a fallback, so one failing getter does not lose the rest. PAN and
		/// RRN fall back to empty although the reset sets them to "0".
		/// </summary>
		private void updateTransactionInfo(Pos.ePosOperation ePosOperation)
		{
			if (this.m_pECRLibcls == null)
				return;
			switch (ePosOperation)
			{
				// The test operation makes no device call, so no reply is read and only RspCode is
				// set.
				case Pos.ePosOperation.TESTREGCOM:
					this.m_RspCode = "0";
					return;
			}
			// This call has no guard, so an exception from it reaches the caller's catch, which
			// sets CodeError to -1 and returns false.
			this.m_RspCode = this.m_pECRLibcls.getRspCode();
			switch (ePosOperation)
			{
				case Pos.ePosOperation.PURCHASE:
				case Pos.ePosOperation.PURCHASE_MER:
				case Pos.ePosOperation.VOID:
					try { this.m_InvoiceNum = this.m_pECRLibcls.getInvoiceNum(); }
					catch { this.m_InvoiceNum = "0"; };
					try { this.m_TerminalId = this.m_pECRLibcls.getTerminalId(); }
					catch { this.m_TerminalId = "0"; };
					try { this.m_PAN = this.m_pECRLibcls.GetPAN(); }
					catch { this.m_PAN = ""; };
					try { this.m_RRN = this.m_pECRLibcls.GetRRN(); }
					catch { this.m_RRN = ""; };
					try { this.m_MerchantId = this.m_pECRLibcls.getMerchantId(); }
					catch { this.m_MerchantId = "0"; };
					try { this.m_AppCode = this.m_pECRLibcls.getAppCode(); }
					catch { this.m_AppCode = "0"; };
					try { this.m_HolderName = this.m_pECRLibcls.getHolderName(); }
					catch { this.m_HolderName = ""; };
					try { this.m_IssName = this.m_pECRLibcls.getIssName(); }
					catch { this.m_IssName = ""; };
					try { this.m_TextHost = this.m_pECRLibcls.getTextHost(); }
					catch { this.m_TextHost = ""; };
					try { this.m_OperType = this.m_pECRLibcls.getOperType(); }
					catch { this.m_OperType = 0; };
					try { this.m_CurrencyCode = this.m_pECRLibcls.getCurrencyCode(); }
					catch { this.m_CurrencyCode = 0; };
					try { this.m_BatchNum = this.m_pECRLibcls.getBatchNum(); }
					catch { this.m_BatchNum = 0; };
					try { this.m_TotalAmount = this.m_pECRLibcls.getTotalAmount(); }
					catch { this.m_TotalAmount = 0; };
					try { this.m_AddAmount = this.m_pECRLibcls.getAddAmount(); }
					catch { this.m_AddAmount = 0; };
					break;
				case Pos.ePosOperation.SUMMARY:
					// The four totals are read once with 704 and once with 840; totals in any
					// other currency are never read.
					try { this.m_NumOfSales_VND = this.m_pECRLibcls.getNumOfSale((int)Pos.eCurrencyType.Vnd); }
					catch { this.m_NumOfSales_VND = 0; };
					try { this.m_NumOfRefund_VND = this.m_pECRLibcls.getNumOfRefund((int)Pos.eCurrencyType.Vnd); }
					catch { this.m_NumOfRefund_VND = 0; };
					try { this.m_SalesAmount_VND = this.m_pECRLibcls.getSaleAmount((int)Pos.eCurrencyType.Vnd); }
					catch { this.m_SalesAmount_VND = 0; };
					try { this.m_RefundAmount_VND = this.m_pECRLibcls.getRefundAmount((int)Pos.eCurrencyType.Vnd); }
					catch { this.m_RefundAmount_VND = 0; };
					try { this.m_NumOfSales_USD = this.m_pECRLibcls.getNumOfSale((int)Pos.eCurrencyType.Usd); }
					catch { this.m_NumOfSales_USD = 0; };
					try { this.m_NumOfRefund_USD = this.m_pECRLibcls.getNumOfRefund((int)Pos.eCurrencyType.Usd); }
					catch { this.m_NumOfRefund_USD = 0; };
					try { this.m_SalesAmount_USD = this.m_pECRLibcls.getSaleAmount((int)Pos.eCurrencyType.Usd); }
					catch { this.m_SalesAmount_USD = 0; };
					try { this.m_RefundAmount_USD = this.m_pECRLibcls.getRefundAmount((int)Pos.eCurrencyType.Usd); }
					catch { this.m_RefundAmount_USD = 0; };
					break;
			}
		}

		private void setDefaultValues()
		{
			// Reset error info
			this.resetErrorInfo();
			this.resetTransactionInfo();
			// Set default ECRLibcls values
			this.m_Timeout = 90000;
			// Default COM Connection Info
			this.m_PortName = "COM5";
			this.m_BaudRate = "9600";
			// Default ETH Connection Info
			this.m_Hostname = "127.0.0.1";
			this.m_PortNumber = 1250;
		}

		/// <summary>
		/// Returns true only when every library step leaves CodeError at 0. An existing object is
		/// reused as is, without a reset. Otherwise the error and transaction fields are reset
		/// first, so results from an earlier call do not survive into this one.
		/// </summary>
		private bool openPosConnection()
		{
			if (this.m_pECRLibcls != null)
				return true; // POS connection already opened
			// Reset error info
			this.resetErrorInfo();
			this.resetTransactionInfo();
			// Open POS connection
			try
			{
				this.m_pECRLibcls = new ECRLibcls(this.m_eComType); // Create class instance
				try
				{
					// Only the settings of the chosen transport are applied; the other stored
					// settings stay unused.
					if (this.m_eComType == ECRLibcls.eComType.ETH)
						this.m_pECRLibcls.setSocketComm(this.m_Hostname, this.m_PortNumber);
					else
						this.m_pECRLibcls.setPortComm(this.m_PortName, this.m_BaudRate);
				}
				finally
				{ // Update error info
					// This finally runs even when the setter throws and copies whatever _Result
					// holds; if _Result is null, the code stays 0 from the reset.
					if (this.m_pECRLibcls._Result != null)
					{
						this.m_CodeError = this.m_pECRLibcls._Result.Code;
						this.m_MessageError = this.m_pECRLibcls._Result.Message;
					}
				}
				if (this.m_CodeError != 0)
					return false;
				// The timeout is applied only after the transport settings succeed, and its
				// _Result is checked the same way.
				try { this.m_pECRLibcls.setUserTimeOut(this.m_Timeout); }
				finally
				{ // Update error info
					if (this.m_pECRLibcls._Result != null)
					{
						this.m_CodeError = this.m_pECRLibcls._Result.Code;
						this.m_MessageError = this.m_pECRLibcls._Result.Message;
					}
				}
				if (this.m_CodeError != 0)
					return false;
				return true;
			}
			catch (ECRCommXLib.TransportException Ex)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Ex.Message;
			}
			catch (Exception Ex)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Ex.Message;
			}
			finally
			{
				// Runs on every exit from the try, including the return-false paths. For example,
				// if setPortComm leaves _Result.Code at 5, CodeError becomes 5, the method returns
				// false, and the object is dropped here.
				if (this.m_CodeError != 0)
					this.closePosConnection();
			}
			return false;
		}

		/// <summary>
		/// Drops the reference held here, forces a collection and waits for finalizers, so any
		/// finalizer of the dropped object runs before returning; the second Collect reclaims what
		/// those finalizers freed.
		/// </summary>
		private void closePosConnection()
		{
			if (this.m_pECRLibcls == null)
				return; // POS connection already closed
			this.m_pECRLibcls = null;
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		#endregion

		#region Connection methods
		/// <summary>
		/// The four setters only store values, which are used when the next transaction opens its
		/// connection.
		/// </summary>
		public void setComType(Pos.eComType eComType)
		{
			this.m_eComType = this.castComType(eComType);
		}

		public void setUserTimeOut(int ATimeout)
		{
			this.m_Timeout = ATimeout;
		}

		public void setPortComm(string APortName, string ABaudRate)
		{
			this.m_PortName = APortName;
			this.m_BaudRate = ABaudRate;
		}

		public void setSocketComm(string AHostname, int APortNumber)
		{
			this.m_Hostname = AHostname;
			this.m_PortNumber = APortNumber;
		}
		#endregion

		#region Transaction methods
		/// <summary>
		/// Runs a sale. The order is: key check, openPosConnection, PosPurchase, copy of _Result,
		/// updateTransactionInfo, then CompletionAcknowledge when AutoConfirm is true. The outer
		/// finally closes the connection on every path after the key check. A wrong key returns
		/// before any reset, so the transaction properties keep the previous call's values.
		/// </summary>
		public bool Purchase(string AKey, int AMainAmount, int ATipAmount, string AHostText, bool AutoConfirm)
		{
			if (AKey != Pos.ECR_KEY_METHOD_PURCHASE)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Pos.ERR_STR_INVALID_KEY;
				return false;
			}
			try
			{
				if (!this.openPosConnection())
					return false;
				try
				{
					try
					{
						// Returning false here still runs the inner finally, which records
						// _Result, and the outer finally, which closes; the transaction fields
						// stay reset.
						if (!this.m_pECRLibcls.PosPurchase(AMainAmount, ATipAmount, AHostText))
							return false;
					}
					finally
					{ // Update error info
						if (this.m_pECRLibcls._Result != null)
						{
							this.m_CodeError = this.m_pECRLibcls._Result.Code;
							this.m_MessageError = this.m_pECRLibcls._Result.Message;
						}
					}
					// The reply is read before the acknowledgement. If CompletionAcknowledge
					// throws, the filled fields remain, but the catch sets CodeError to -1 and the
					// method returns false.
					this.updateTransactionInfo(Pos.ePosOperation.PURCHASE);
					if (AutoConfirm)
						this.m_pECRLibcls.CompletionAcknowledge();
					return true;
				}
				catch (ECRCommXLib.TransportException Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				catch (Exception Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				return false;
			}
			finally
			{
				this.closePosConnection();
			}
		}

		/// <summary>
		/// Same flow as Purchase, with the currency passed as its numeric value; for example, Usd
		/// is sent as 840.
		/// </summary>
		public bool PurchaseMer(string AKey, int AMainAmount, int ATipAmount, Pos.eCurrencyType eCurrencyType, string AHostText, bool AutoConfirm)
		{
			if (AKey != Pos.ECR_KEY_METHOD_PURCHASEMER)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Pos.ERR_STR_INVALID_KEY;
				return false;
			}
			try
			{
				if (!this.openPosConnection())
					return false;
				try
				{
					try
					{
						if (!this.m_pECRLibcls.PosPurchaseMer(AMainAmount, ATipAmount, (int)eCurrencyType, AHostText))
							return false;
					}
					finally
					{ // Update error info
						if (this.m_pECRLibcls._Result != null)
						{
							this.m_CodeError = this.m_pECRLibcls._Result.Code;
							this.m_MessageError = this.m_pECRLibcls._Result.Message;
						}
					}
					this.updateTransactionInfo(Pos.ePosOperation.PURCHASE_MER);
					if (AutoConfirm)
						this.m_pECRLibcls.CompletionAcknowledge();
					return true;
				}
				catch (ECRCommXLib.TransportException Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				catch (Exception Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				return false;
			}
			finally
			{
				this.closePosConnection();
			}
		}

		/// <summary>
		/// Same flow as Purchase with no acknowledgement step; the invoice number goes in as an int
		/// but is read back as a string.
		/// </summary>
		public bool Void(string AKey, int AInvoiceNum)
		{
			if (AKey != Pos.ECR_KEY_METHOD_VOID)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Pos.ERR_STR_INVALID_KEY;
				return false;
			}
			try
			{
				if (!this.openPosConnection())
					return false;
				try
				{
					try
					{
						if (!this.m_pECRLibcls.PosVoid(AInvoiceNum))
							return false;
					}
					finally
					{ // Update error info
						if (this.m_pECRLibcls._Result != null)
						{
							this.m_CodeError = this.m_pECRLibcls._Result.Code;
							this.m_MessageError = this.m_pECRLibcls._Result.Message;
						}
					}
					this.updateTransactionInfo(Pos.ePosOperation.VOID);
					return true;
				}
				catch (ECRCommXLib.TransportException Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				catch (Exception Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				return false;
			}
			finally
			{
				this.closePosConnection();
			}
		}

		/// <summary>
		/// Calls PosSettle and on success fills only the per-currency totals; the per-transaction
		/// fields keep their reset values.
		/// </summary>
		public bool Summary(string AKey)
		{
			if (AKey != Pos.ECR_KEY_METHOD_SUMMARY)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Pos.ERR_STR_INVALID_KEY;
				return false;
			}
			try
			{
				if (!this.openPosConnection())
					return false;
				try
				{
					try
					{
						if (!this.m_pECRLibcls.PosSettle())
							return false;
					}
					finally
					{ // Update error info
						if (this.m_pECRLibcls._Result != null)
						{
							this.m_CodeError = this.m_pECRLibcls._Result.Code;
							this.m_MessageError = this.m_pECRLibcls._Result.Message;
						}
					}
					this.updateTransactionInfo(Pos.ePosOperation.SUMMARY);
					return true;
				}
				catch (ECRCommXLib.TransportException Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				catch (Exception Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				return false;
			}
			finally
			{
				this.closePosConnection();
			}
		}

		/// <summary>
		/// Makes no device call: true means the object was created and both the transport settings
		/// and the timeout returned code 0.
		/// </summary>
		public bool TestRegCOM(string AKey)
		{
			if (AKey != Pos.ECR_KEY_METHOD_TESTREGCOM)
			{
				this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
				this.m_MessageError = Pos.ERR_STR_INVALID_KEY;
				return false;
			}
			try
			{
				if (!this.openPosConnection())
					return false;
				try
				{
					this.updateTransactionInfo(Pos.ePosOperation.TESTREGCOM);
					return true;
				}
				catch (ECRCommXLib.TransportException Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				catch (Exception Ex)
				{
					this.m_CodeError = Pos.ERR_CODE_INVALID_KEY;
					this.m_MessageError = Ex.Message;
				}
				return false;
			}
			finally
			{
				this.closePosConnection();
			}
		}
		#endregion

		#region Transaction Info Properties
		/// <summary>
		/// These properties return stored fields without contacting the terminal, so their values
		/// come from the last call that opened a connection.
		/// </summary>
		public string RspCode
		{
			get
			{
				return this.m_RspCode;
			}
		}

		public int CodeError
		{
			get
			{
				return this.m_CodeError;
			}
		}

		public string MessageError
		{
			get
			{
				return this.m_MessageError;
			}
		}

		public string InvoiceNum
		{
			get
			{
				return this.m_InvoiceNum;
			}
		}

		public string TerminalId
		{
			get
			{
				return this.m_TerminalId;
			}
		}

		public string PAN // Personal Account Number
		{
			get
			{
				return this.m_PAN;
			}
		}

		public string RRN // Retrieval Reference Number
		{
			get
			{
				return this.m_RRN;
			}
		}

		public string MerchantId
		{
			get
			{
				return this.m_MerchantId;
			}
		}

		public string AppCode
		{
			get
			{
				return this.m_AppCode;
			}
		}

		public string HolderName
		{
			get
			{
				return this.m_HolderName;
			}
		}

		public string IssName
		{
			get
			{
				return this.m_IssName;
			}
		}

		public string TextHost
		{
			get
			{
				return this.m_TextHost;
			}
		}

		public int OperType
		{
			get
			{
				return this.m_OperType;
			}
		}

		public int CurrencyCode
		{
			get
			{
				return this.m_CurrencyCode;
			}
		}

		public int BatchNum
		{
			get
			{
				return this.m_BatchNum;
			}
		}

		public int TotalAmount
		{
			get
			{
				return this.m_TotalAmount;
			}
		}

		public int AddAmount
		{
			get
			{
				return this.m_AddAmount;
			}
		}

		public int NumOfSales_VND
		{
			get
			{
				return this.m_NumOfSales_VND;
			}
		}

		public int NumOfRefund_VND
		{
			get
			{
				return this.m_NumOfRefund_VND;
			}
		}

		public int SalesAmount_VND
		{
			get
			{
				return this.m_SalesAmount_VND;
			}
		}

		public int RefundAmount_VND
		{
			get
			{
				return this.m_RefundAmount_VND;
			}
		}

		public int NumOfSales_USD
		{
			get
			{
				return this.m_NumOfSales_USD;
			}
		}

		public int NumOfRefund_USD
		{
			get
			{
				return this.m_NumOfRefund_USD;
			}
		}

		public int SalesAmount_USD
		{
			get
			{
				return this.m_SalesAmount_USD;
			}
		}

		public int RefundAmount_USD
		{
			get
			{
				return this.m_RefundAmount_USD;
			}
		}
		#endregion
	}
}
