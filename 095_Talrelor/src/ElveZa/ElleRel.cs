using System;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Sockets;
using System.Xml;

using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;

using Talrelor;

namespace ElveZa
{
	 /// <summary>
	 /// Loads one instrument at IPAddress. PrepareLoad compares the ProductID in FileInfo, set by
	 /// FilePath, with the one in InstrumentInfo, set by a successful Online read, so both must be
	 /// read first.
	 /// </summary>
	 public class ElleRel : ILoaderBase
	 {
		  /****************************
		   * CONSTRUCTOR              *
		   * **************************/

		  public ElleRel()
		  {
				// If the loaded dll doesn't exist in the same directory as the FirmwareLoader code resides, then
				// expand it from the resource file into the directory. The users can upgrade the dll
				// by just deleting it from this directory, and having it regenerated again
				//
				try
				{
					 string strPath = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location);
					 strPath = System.IO.Path.Combine( strPath, "FirmwareLoader.dll" );

					 if (!System.IO.File.Exists(strPath))
					 {
						  System.Reflection.Assembly assembly = this.GetType().Assembly;
						  byte[] pData = null;

						  // If the resource name does not match, the stream is null and reading
						  // Length throws; the empty catch below then leaves no file on disk.
						  using (System.IO.Stream inputstream = assembly.GetManifestResourceStream("ElveZa.FirmwareLoader.dll"))
						  {
								pData = new byte[inputstream.Length];
								inputstream.Read(pData, 0, pData.Length);
						  }

						  // Make sure we got a valid image
						  //
						  if (pData != null && pData.Length > 100)
						  {
								System.IO.File.WriteAllBytes(strPath, pData);
						  }
					 }
				}
				catch (Exception)
				{
				}
		  }

		  /**********************
		   * PUBLIC METHODS     *
		   * *******************/

		  public LoaderErrorType ErrorType
		  {
				get { return _ErrorType; }
		  }

		  public string FileChecksum
		  {
				get
				{
					 // An empty string means not yet read; assigning the current path again
					 // reloads checksum, version and FileInfo.
					 if (_FileChecksum == "")
					 {
						  FilePath = _FilePath;
					 }

					 return _FileChecksum;
				}
		  }

		  public string FilePath
		  {
				get { return _FilePath; }
				set
				{
					 _FilePath = value;

					 // Any failure here propagates to the caller after _FilePath has already
					 // changed. A missing IMGcheckField or Version element makes the indexer
					 // return null and throws.
					 System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
					 string status = FirmwareLoader.GetHeaderXML(_FilePath);
					 xmldoc.LoadXml(status);

					 _FileChecksum = xmldoc.GetElementsByTagName("IMGcheckField")[0].InnerText;
					 _FileVersion = xmldoc.GetElementsByTagName("Version")[0].InnerText;

					 FileInfo = xmldoc;
				}
		  }

		  public string FileVersion
		  {
				get
				{
					 if (_FileVersion == "")
					 {
						  FilePath = _FilePath;
					 }

					 return _FileVersion;
				}
		  }

		  public string IPAddress
		  {
				get { return _IPAddress; }
				set
				{
					 _IPAddress = value;
				}
		  }

		  public string InstrumentChecksum
		  {
				get
				{
					 // Reading Online fills _InstrumentChecksum, _InstrumentVersion and
					 // _SerialNumber together. If the instrument does not answer, they stay empty
					 // and "" is returned, so the next read queries again.
					 if (_InstrumentChecksum == "") // If not already loaded -
					 {
						  // Get the checksum by querying the device
						  bool a = this.Online;
					 }

					 return _InstrumentChecksum;
				}
		  }

		  public string InstrumentType
		  {
				get
				{
					 return "";
				}
		  }

		  public string InstrumentVersion
		  {
				get
				{
					 if (_InstrumentVersion == "") // If not already loaded -
					 {
						  // Get the version by querying the device
						  bool a = this.Online;
					 }

					 return _InstrumentVersion;
				}
		  }

		  public string LogData
		  {
				get
				{
					 return "";
				}
		  }

		  /// <summary>
		  /// Every read queries the instrument. The cached fields and InstrumentInfo change only
		  /// when the reply passes the checks below. Any exception, including a missing element,
		  /// gives false.
		  /// </summary>
		  public bool Online
		  {
				get
				{
					 try
					 {
						  // Make sure the product id is valid - and that the checksum is hexadecimal
						  // If either the response is null or one of these is false, then it's offline.
						  //
						  int res; // dummy variable
						  XmlDocument instrumentInfo = new XmlDocument();

						  // Query the header information.
						  //
						  Stopwatch st = new Stopwatch();

						  st.Start();

						  string deviceStatus = FirmwareLoader.GetHeaderXML(this._IPAddress);

						  st.Stop();

						  // Extract the relevant information from the XML packet
						  instrumentInfo.LoadXml(deviceStatus);

						  string CPUID = instrumentInfo.GetElementsByTagName("CPUID")[0].InnerText;
						  string productId = instrumentInfo.GetElementsByTagName("ProductID")[0].InnerText;
						  string CRC = instrumentInfo.GetElementsByTagName("IMGcheckField")[0].InnerText;

						  // A ProductID such as "12A" fails int.TryParse, so the instrument counts
						  // as offline.
						  if ((!int.TryParse(CPUID, out res))
								|| (!int.TryParse(productId, out res))
								|| (!this.isHex(CRC)))
						  {
								return false;
						  }

						  // Grab the details
						  _InstrumentChecksum = instrumentInfo.GetElementsByTagName("IMGcheckField")[0].InnerText;
						  _InstrumentVersion = instrumentInfo.GetElementsByTagName("Version")[0].InnerText;
						  _SerialNumber = instrumentInfo.GetElementsByTagName("SerialNumber")[0].InnerText;

						  this.InstrumentInfo = instrumentInfo;

						  return true;
					 }
					 catch (Exception)
					 {
						  return false;
					 }
				}
		  }

		  public event EventHandler PercentChanged;

		  private float _PercentComplete
		  {
				set
				{
					 // The event is raised only when the whole percentage changes: 41.2 then 41.9
					 // raises once, then 42.0 raises again. Only the floored int is stored.
					 if (System.Math.Floor(value) != this._tPercentComplete)
					 {
						  this._tPercentComplete = (int)System.Math.Floor(value);

						  if (PercentChanged != null)
								this.PercentChanged(this, new EventArgs());
					 }
				}
				get
				{
					 return _tPercentComplete;
				}
		  }

		  public int PercentComplete
		  {
				get
				{
					 return (int)_PercentComplete;
				}

		  }

		  public bool PrepareLoad()
		  {
				// Requires both Online and FilePath to have succeeded; otherwise InstrumentInfo or
				// FileInfo is null and this throws. IDs are compared as exact strings.
				string instrumentProductID = this.InstrumentInfo.GetElementsByTagName("ProductID")[0].InnerText;
				string fileProductID = this.FileInfo.GetElementsByTagName("ProductID")[0].InnerText;

				if (fileProductID == instrumentProductID)
				{
					 this._State = Talrelor.LoadingState.Prepared;
					 return true;
				}
				else
				{
					 this._State = Talrelor.LoadingState.Failed;
					 this._ErrorType = Talrelor.LoaderErrorType.IncorrectProduct;
					 return false;
				}
		  }

		  public string SerialNumber
		  {
				get
				{
					 if (_SerialNumber == "") // If not already loaded -
					 {
						  // Get the serial number by querying the device
						  bool a = this.Online;
					 }

					 return _SerialNumber;
				}
				set
				{
					 FirmwareLoader.SetSerialNumber(this._IPAddress, value);
				}
		  }

		  public void Start()
		  {
				// AD HOC FIX -
				// Hardware interface doesn't support simultaneous communication so we use an IP based
				// lock to restrict communications
				System.Threading.Mutex m = new System.Threading.Mutex(false, String.Format("Global\\WATERSETHERNETMUTEX({0})", this.IPAddress));

				// The named Global mutex serialises loads to the same address across processes.
				// After 10000 ms without it, the state becomes Failed with nothing sent, and
				// ErrorType is left unchanged.
				if (m.WaitOne(10000, false))
				{
					 try
					 {
						  // BEGIN THE FLASH LOAD PROCESS
						  FirmwareLoader.LoadFirmware(this.FilePath, this.IPAddress);

						  // Set the loader to the start state
						  this._State = Talrelor.LoadingState.Programming;

						  // Now set up a monitoring stack
						  entrypoint = new ThreadStart(MonitorStatus);
						  // Only MonitorStatus or Stop move the state out of Programming, and this
						  // loop checks it every 5 s. Start therefore returns up to 5 s after
						  // Completed, Failed or Warning.
						  monitorThread = new Thread(entrypoint);

						  monitorThread.Start();

						  // Don't actually return from this function until the state isn't programming
						  // this is because the generic protocol doesn't support real queries, so we simulate it using state

						  while (this._State == Talrelor.LoadingState.Programming)
						  {
								System.Threading.Thread.Sleep(5000);
						  }
					 }
					 finally
					 {
						  // The mutex is released on every path, including when LoadFirmware
						  // throws, so the next load to this address does not wait out its
						  // timeout.
						  m.ReleaseMutex();
					 }
				}
				else
				{
					 this._State = Talrelor.LoadingState.Failed;
				}
		  }

		  public LoadingState State
		  {
				get { return _State; }
		  }

		  public event EventHandler StateChanged;

		  private LoadingState _State
		  {
				set
				{
					 // Repeated assignments of the same state, such as Warning on every poll,
					 // raise StateChanged only once.
					 if (value != this._tState)
					 {
						  this._tState = value;
						  if (StateChanged != null)
								this.StateChanged(this, new EventArgs());
					 }
				}
				get
				{
					 return _tState;
				}
		  }

		  public void Stop()
		  {
				// monitorThread is assigned only in Start. Setting Failed also ends the wait loop
				// in Start.
				if (monitorThread != null)
					 monitorThread.Abort();
				this._State = Talrelor.LoadingState.Failed;
				this._ErrorType = Talrelor.LoaderErrorType.Aborted;
		  }

		  public void VisualIdentify()
		  {
				FirmwareLoader.VisualIdentify(this.IPAddress, VISUAL_IDENTIFY_TIME);
		  }

		  /***************************
		   * INTERNAL METHODS        *
		   * ***************************/

		  private void MonitorStatus()
		  {
				bool SEARCHING = true;

				// Polling stops only on Error = 1 or on Completed from a product that is not a
				// loader. Warnings, progress and exceptions all keep it going.
				while (SEARCHING == true)
				{
					 try
					 {
						  // Grab the XML Monitoring string
						  XmlDocument statusXML = new XmlDocument();

						  statusXML.LoadXml(FirmwareLoader.GetStatusXML());

						  // Go through the devices that are being monitored,
						  foreach (XmlNode x in statusXML.DocumentElement.ChildNodes)
						  {
								// The status lists every monitored device; only the entry for this
								// address is used. It is checked in the order Error, Completed,
								// CyclePower, then progress.
								if (x["IPAddress"].InnerText == this.IPAddress)
								{
									 if (x["Error"].InnerText.Equals("1"))
									 {
										  // An error occurred, we need to mark it as failed.
										  this._State = Talrelor.LoadingState.Failed;
										  this._ErrorType = Talrelor.LoaderErrorType.Aborted;
										  SEARCHING = false;
									 }
									 else
										  if (x["Completed"].InnerText.Equals("1"))
										  {

												// The secondary stage loaders in the product claim to be completed before the
												// tertiary load has finished.
												//
												// The issue is that these chained firmwares (on this platform) do not
												// have a proper mechanism to tell the copro that there are more than one firmware chunk heading
												// in their direction. Without this, the copro is programmed to assume that the life of the
												// chip is done once the first nice and tidy header is finished.

												// Query the firmware and get the header info.
												try
												{
													 string status = FirmwareLoader.GetHeaderXML(this.IPAddress);
													 XmlDocument headerXML = new XmlDocument();
													 headerXML.LoadXml(status);

													 // Names containing both "Boot" and "Loader", or
													 // CPU2000 or CPU3000, are treated as having more
													 // chained firmware to come, so their Completed is
													 // not final.
													 string productName = headerXML.GetElementsByTagName("ProductName")[0].InnerText;

													 // If this product is a loader...
													 if ((productName.Contains("Boot") && productName.Contains("Loader"))
														  || (productName.Contains("CPU2000") || productName.Contains("CPU3000")))
													 {
														  // Continue waiting, we expect to see it unresponsive post flash for a sec.
														  System.Threading.Thread.Sleep(1000);
													 }
													 else
													 {
														  // This is either a genuine second stage chain or
														  // a driver firmware. The loader has indicated that it
														  // is safe to go.

														  this._State = Talrelor.LoadingState.Completed;
														  SEARCHING = false;
													 }
												}
												catch
												{
													 // do nothing, it seems like the driver still exists, so our WHILE loop
													 // should just continue to do its' job.
												}
										  }
										  else
												if (x["CyclePower"].InnerText.Equals("1"))
												{
													 // Cycle Power detected. Set warning state.
													 this._State = Talrelor.LoadingState.Warning;
												}
												else
												{
													 // Figure out and announce the percentage complete
													 // in two digit precision.
													 long BytesSent = long.Parse(x["BytesSent"].InnerText);
													 long TotalBytes = long.Parse(x["TotalBytes"].InnerText);
													 float percentage;

													 // A zero total is reported as 0% rather than
													 // dividing. Example: 3072 of 4096 bytes gives 0.75,
													 // reported as 75.
													 if (TotalBytes == 0)
														  percentage = 0f;
													 else
														  percentage = ((float)(BytesSent)) / TotalBytes;

													 this._PercentComplete = 100 * percentage;
												}
								}
						  }
					 }
					 catch
					 {
						  // generally, don't want to kill the monitoring process as it is likely to be more
						  // reliable than the thrown exception in this instance.
					 }
					 finally
					 {
						  // Runs after every pass, including failed ones, so the status is polled
						  // every MONITORING_THREAD_SLEEP seconds (2 s).
						  System.Threading.Thread.Sleep(this.MONITORING_THREAD_SLEEP * 1000);
					 }
				}
		  }

		  /// <summary>
		  /// Returns true when every character is a letter or digit, so "G7" passes and an empty
		  /// string returns true.
		  /// </summary>
		  private bool isHex(string hexstring)
		  {
				bool retval = true;

				for (int i = 0; i < hexstring.Length; i++)
				{
					 if (!char.IsLetterOrDigit(hexstring[i]))
					 {
						  retval = false;
					 }
				}

				return retval;
		  }

		  /**********************
		   * PRIVATE METHODS    *
		   * *******************/

		  private bool Ping(string ipaddress, int timeout)
		  {
				try
				{
					 int SOCKET_ERROR = -1;

					 Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
					 // Set a send and receive timeout in milli seconds
					 socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeout);
					 socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout);
					 IPEndPoint endpoint = new IPEndPoint(System.Net.IPAddress.Parse(ipaddress), 0);
					 socket.Connect(endpoint);

					 // Send
					 IcmpPacket packet = new IcmpPacket(32);
					 byte[] pkgdata = packet.ToByteArray();

					 int sendTime = Environment.TickCount;
					 int retval = socket.Send(pkgdata, pkgdata.Length, SocketFlags.None);

					 if (retval == SOCKET_ERROR)
						  return false;

					 // Receive
					 byte[] data = null;
					 // A raw ICMP socket returns the 20-byte IPv4 header ahead of the ICMP
					 // message, hence the extra space.
					 data = new byte[pkgdata.Length + 20];

					 retval = socket.Receive(data, data.Length, SocketFlags.None);
					 int receiveTime = Environment.TickCount;
					 if (retval == SOCKET_ERROR)
						  return false;

					 // A reply slower than timeout ms counts as no reply, even if it arrived.
					 if ((receiveTime - sendTime) > timeout)
						  return false;

					 // Byte 20 is the first ICMP byte, the message type.
					 if (data[20] != 0) // Reply type 0 means SUCCESS
						  return false;

					 if (retval > 0)
						  return true;
				}
				catch (Exception)
				{
					 return false;
				}
				return false;
		  }

		  /**************************
		   * MEMBERS               *
		   * ***********************/
		  // Variables for ethernet loader
		  //
		  private int VISUAL_IDENTIFY_TIME = 10;
		  private int MONITORING_THREAD_SLEEP = 2;
		  private const int SOCKET_ERROR = -1;
		  private int PING_TIMEOUT = 100;

		  private string _IPAddress = "";
		  private string _FilePath = "";
		  private string _FileChecksum = "";
		  private string _FileVersion = "";
		  private string _InstrumentVersion = "";
		  private string _InstrumentChecksum = "";
		  private string _SerialNumber = "";
		  private string _InstrumentType = "";

		  private int _tPercentComplete = 0;
		  private Talrelor.LoadingState _tState = Talrelor.LoadingState.Initiated;

		  private XmlDocument InstrumentInfo;
		  private XmlDocument FileInfo;

		  private Thread monitorThread;
		  private ThreadStart entrypoint;
		  private Talrelor.LoaderErrorType _ErrorType;
	 }
}
