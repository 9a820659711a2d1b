namespace ElveZa
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Resources;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Remoting.Channels.Http;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Services;
    using System.Threading;
    using System.Windows.Forms;

    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Forms;

    /// <summary>
    /// Provides an instance of the Remoting Connection class used in the consolse.
    /// Also encaplates the process used to launch a console
    /// </summary>
    public class Connection : IDisposable
    {
        TcpChannel tcpChannel = null;
        HttpChannel httpChannel = null;
        ElveZa.Remote.IBroker iBroker = null;
        static object syncObject = new object();		 // used to prevent multiple threads from creating conncetions simultaneously

        /// <summary>
        /// Default constructor
        /// </summary>
        public Connection()
        {
        }

        public static string[] ConsoleArgList(string consoleArgs)
        {
            ArrayList argList = new ArrayList();
            bool quoted = false;
            string currentArg = "";
            for (int i = 0; i < consoleArgs.Length; i++)
            {
                if (consoleArgs[i] == '"')
                {
                    if (!quoted)
                        quoted = true;
                    else
                    {
                        quoted = false;
                        if (currentArg.Length > 0)
                            argList.Add(currentArg);
                        currentArg = "";
                    }
                }
                else if (!quoted)
                {
                    if (consoleArgs[i] == ' ')
                    {
                        if (currentArg.Length > 0)
                            argList.Add(currentArg);
                        currentArg = "";
                    }
                    else
                        currentArg += consoleArgs[i];
                }
                else
                    currentArg += consoleArgs[i];
            }
            if (currentArg.Length > 0)
                argList.Add(currentArg);
            return (string[])argList.ToArray(typeof(string));
        }

		/// <summary>
		/// Called to create a IRemote for the specified console
		/// </summary>
		/// <param name="consoleArgs">Command line from the console instance</param>
		/// <returns>A Remote Console interface if it can connect, else null</returns>
        public ElveZa.Remote.IRemote CreateRemoteSystem(string consoleArgs)
        {
            lock (syncObject)		 // prevent multiple threads from creating concolesimeltaneously
            {
                ElveZa.Remote.IRemote iRemote = null;
                //
                // Create a TCP channel
                //
                try
                {
                    TraceLog.Write(TraceLevel.Info, "CreateRemoteSystem called with args=\"" + consoleArgs + "\"", "Debug");

                    AcquityCommandLineParameters lp = new AcquityCommandLineParameters();

                    string[] args = ConsoleArgList(consoleArgs);
                    AcquityCommandLineParser.ParseCommandLine(args, ref lp);

                    AcquitySettings settings = new AcquitySettings(true);
                    AcquitySettings.SetSystemName(lp.System);

                    //
                    // we will try to launch the server here if it's local; our caller will try to do it if the server is remote
                    //
                    if (ServerIsLocal(lp.Machine))
                    {
                        if (Globals.LaunchServer())
                            System.Threading.Thread.Sleep(5000);	 // let new Server initialize
                    }

                    System.Collections.IDictionary parameters = new System.Collections.Hashtable();
                    parameters["name"] = "";

                    string protocol = settings.GetConfig("Remoting Protocol", "Tcp");
                    if (protocol == "Tcp" || protocol != "Http")
                    {
                        tcpChannel = new TcpChannel(
                            parameters,
                            new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider(),
                            new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider());
                        ChannelServices.RegisterChannel(tcpChannel, false);
                    }
                    else
                    {
                        httpChannel = new HttpChannel(
                            parameters,
                            new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider(),
                            new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider());
                        ChannelServices.RegisterChannel(httpChannel, false);
                    }

                    int port = settings.GetConfig("Remoting Port", 1581);
                    string uri = "{0}://{1}:{2}/" + CompanyBrand.ServerProcessName + ".Broker";
                    string remoteUri = string.Format(uri, protocol, lp.Machine, port.ToString());
                    TraceLog.Write(TraceLevel.Info, "CreateRemoteSystem using url=\"" + remoteUri + "\"", "Debug");
                    iBroker = (ElveZa.Remote.IBroker2)Activator.GetObject(typeof(ElveZa.Remote.IBroker), remoteUri);

                    TraceLog.Write(TraceLevel.Info, "iBroker is " + (iBroker == null ? "null" : "ok"), "Debug");

                    string xml = null;
                    if (lp.System != null)
                    {
                        if (lp.Instruments != null && lp.Instruments.Count > 0)
                        {
                            System.Xml.XmlDocument instrXml = new System.Xml.XmlDocument();
                            instrXml.LoadXml("<?xml version='1.0' ?><TalrelorInstruments></TalrelorInstruments>");
                            for (int i = 0; i < lp.Instruments.Count; i++)
                            {
                                System.Xml.XmlElement el = instrXml.CreateElement("Instrument");
                                instrXml.DocumentElement.AppendChild(el);
                                System.Xml.XmlElement idEl = instrXml.CreateElement("ID");
                                idEl.InnerText = lp.Instruments[i];
                                el.AppendChild(idEl);
                            }
                            xml = instrXml.OuterXml;
                        }

                        TraceLog.Write(TraceLevel.Info,
                            string.Format("Calling iBroker.CreateRemoteSystem: System= {0} XML= {1}", lp.System, xml), "ConnectCreateRemoteSystem");
                        iRemote = iBroker.CreateRemoteSystem(lp.System, xml);
                    }
                    else
                        iRemote = iBroker.CreateRemoteSystem(null, null);

                    TraceLog.Write(TraceLevel.Info, "iRemote is " + (iRemote == null ? "null" : "ok"), "Debug");

                    bool initialized = false;
                    int attempts = 0;

                    while (!initialized && attempts < 10)
                    {
                        try
                        {
                            iRemote.RemoteSystem.InitializeSystem();
                            initialized = true;	// success !
                        }
                        catch (Exception e)
                        {
                            if (e is System.Net.Sockets.SocketException)
                            {
                                attempts++;
                                System.Threading.Thread.Sleep(1000);	// will try again
                            }
                            else
                                throw;
                        }
                    }

                    if (!initialized)
                        throw new InvalidOperationException("InitializeSystem did not succeed after " + attempts.ToString() + " attempts");

                    using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
                    {
                        bool primPump = false;
                        bool primCM = false;
                        System.Xml.XmlDocument acqfgXML = new System.Xml.XmlDocument();
                        acqfgXML.Load(AcquitySettings.SettingsFilePath);

                        ElveZa.Remote.IInstrumentBase[] baseInterfaces = iRemote.RemoteInterfaces;
                        foreach (ElveZa.Remote.IInstrumentBase ib in baseInterfaces)
                        {
                            ElveZa.Remote.IPumpBase3 ip3 = ib as ElveZa.Remote.IPumpBase3;
                            if (ip3 != null)
                            {
                                AcquitySettings.RetrievePrimaryPump(ip3);
                                if (ip3.IsPrimaryFlow)
                                {
                                    if (primPump)
                                    {
                                        ip3.IsPrimaryFlow = false;
                                        AcquitySettings.StorePrimaryPump(ip3);
                                    }
                                    else
                                        primPump = true;
                                }
                            }

                            ElveZa.Remote.IColumnManagerBase2 cm = ib as ElveZa.Remote.IColumnManagerBase2;
                            if (cm != null && AcquitySettings.LaceVersion(ib) >= 160)
                            {
                                AcquitySettings.RetrievePrimaryCM(cm);
                                if (cm.IsPrimary)
                                {
                                    if (primCM)
                                    {
                                        cm.IsPrimary = false;
                                        AcquitySettings.StorePrimaryCM(cm);
                                    }
                                    else
                                        primCM = true;
                                }
                            }
                        }
                        if (!primPump)
                        {
                            foreach (ElveZa.Remote.IInstrumentBase ib in baseInterfaces)
                            {
                                if (ib is ElveZa.Remote.IPumpBase3)
                                {
                                    ((ElveZa.Remote.IPumpBase3)ib).IsPrimaryFlow = true;
                                    AcquitySettings.StorePrimaryPump(((ElveZa.Remote.IPumpBase3)ib));
                                    break;
                                }
                            }
                        }
                        if (!primCM)
                        {
                            foreach (ElveZa.Remote.IInstrumentBase ib in baseInterfaces)
                            {
                                if (ib is ElveZa.Remote.IColumnManagerBase2 && AcquitySettings.LaceVersion(ib) >= 160)
                                {
                                    ((ElveZa.Remote.IColumnManagerBase2)ib).IsPrimary = true;
                                    AcquitySettings.StorePrimaryCM(((ElveZa.Remote.IColumnManagerBase2)ib));
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "Error in Connection.InitializeSystem");
                    iRemote = null;
                    try
                    {
                        if (tcpChannel != null)
                            ChannelServices.UnregisterChannel(tcpChannel);
                        if (httpChannel != null)
                            ChannelServices.UnregisterChannel(httpChannel);
                    }
                    catch (Exception)
                    {
                    }
                }
                return iRemote;
            }
        }

        bool ServerIsLocal(string machine)
        {
            string machineName = machine.ToLower();
            return string.IsNullOrEmpty(machineName) || machineName == "localhost" || machineName == System.Environment.MachineName.ToLower();
        }
        public ElveZa.Remote.IBroker Broker
        {
            get { return iBroker; }
        }
        public void RemoveConnection()
        {
            //
            // unregister connection
            //
            try
            {
                if (tcpChannel != null)
                {
                    ChannelServices.UnregisterChannel(tcpChannel);
                    tcpChannel = null;
                }
                if (httpChannel != null)
                {
                    ChannelServices.UnregisterChannel(httpChannel);
                    httpChannel = null;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in Connection.RemoveConnection");
            }
        }
        public static bool LaunchConsoleClient(string consoleArgs)
        {
            bool ret = false;
            try
            {
                string workingDir = string.Empty;
                string fullPathToConsole = string.Empty;
                bool isDev = false;

                //
                // Use the local binary if in a dev enviironment
                //
                if (AcquitySettings.IsDevelopmentEnvironment)
                {
                    fullPathToConsole = @"Q:\ICS\Console\Console\bin\Debug\" + CompanyBrand.ClientProcessName + ".exe";
                    workingDir = @"Q:\ICS\Console\AcquityConsole\bin\Debug";
                    isDev = File.Exists(fullPathToConsole);
                    if (!isDev)
                    {
                        fullPathToConsole = AcquitySettings.DevelopmentAcquityConsole;
                        workingDir = AcquitySettings.DevelopmentBinPath;
                        isDev = File.Exists(fullPathToConsole);
                    }
                }

                if (!isDev)
                {
                    workingDir = AcquitySettings.BinDirectory;
                    fullPathToConsole = AcquitySettings.BinDirectory + @"\" + CompanyBrand.ClientProcessName + ".exe";
                }

                ProcessStartInfo psi = new ProcessStartInfo(fullPathToConsole, consoleArgs);
                psi.WorkingDirectory = workingDir;

                Process p = Process.Start(psi);

                ret = true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in Connection.LaunchConsoleClient");
                ret = false;
            }
            return ret;
        }

        public static bool LaunchConsoleClient(string machineName, string systemName, string components)
        {
            bool ret = false;
            try
            {
                //
                // LAUNCH THE OTHER PROCESS HERE
                //
                string fullPathToConsole = AcquitySettings.BinDirectory + @"\" + CompanyBrand.ClientProcessName + ".exe";
                Process p = Process.Start(fullPathToConsole, "");
                ret = true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in Connection.LaunchConsoleClient");
                ret = false;
            }
            return ret;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }


        #endregion

    }

#if false // CompatSysEquilControl: the newer copy is 055 CompatSysEquilControl.cs (one assembly)
    public class CompatSysEquilControl : System.Windows.Forms.UserControl
    {
        private ConsoleCheckBox lampOnCheckbox;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public CompatSysEquilControl()
        {
            InitializeComponent();
        }

        public bool IsNeeded()
        {
            bool instRunning = false;
            lampOnCheckbox.Visible = false;
            ElveZa.Remote.IInstrumentBase[] instrumentsBase = Globals.s_IRemote.RemoteInterfaces;
            foreach (ElveZa.Remote.IInstrumentBase ib in instrumentsBase)
            {
                if (ib.Role == ElveZa.Remote.SystemRole.SampleManager)
                {
                    instRunning = true;
                    break;
                }
            }
            if (instRunning)
            {
                foreach (ElveZa.Remote.IInstrumentBase ib in instrumentsBase)
                {
                    IStartupFormManager isfm = null;
                    if (ib is ElveZa.Remote.IInstrumentBase2)
                    {
                        foreach (FormKey key in Globals.InstrumentFormList.Keys)
                        {
                            if (key.Key == ib.Name)
                            {
                                isfm = Globals.InstrumentFormList[key] as IStartupFormManager;
                                break;
                            }
                        }
                    }
                    if (ib.Role == ElveZa.Remote.SystemRole.LampController && (isfm == null || isfm.EquilControl == null))
                    {
                        lampOnCheckbox.Visible = true;
                        return true;
                    }
                }
            }
            return false;
        }

        public ConsoleCheckBox LampOnCheckbox
        {
            get { return lampOnCheckbox; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatSysEquilControl));
            this.lampOnCheckbox = new ElveZa.ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).BeginInit();
            this.SuspendLayout();
            // 
            // lampOnCheckbox
            // 
            this.lampOnCheckbox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.lampOnCheckbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.lampOnCheckbox.ConsoleFontStyle = ElveZa.FontStyleType.B6Caption;
            this.lampOnCheckbox.Exclusive = false;
            resources.ApplyResources(this.lampOnCheckbox, "lampOnCheckbox");
            this.lampOnCheckbox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lampOnCheckbox.HasError = false;
            this.lampOnCheckbox.Name = "lampOnCheckbox";
            this.lampOnCheckbox.Offline = false;
            this.lampOnCheckbox.ToolTip = "";
            this.lampOnCheckbox.UseVisualStyleBackColor = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lampOnCheckbox);
            this.Name = "CompatSysEquilControl";
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
#endif
}
