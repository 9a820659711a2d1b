/*
 * Fetches one URL's plot data over HTTP and hands it to EventDataRecieved handlers, serving it
 * from an isolated storage file of the same name when one exists. GetData first calls CheckCache;
 * on a hit the file's bytes go into plotData and the event fires once, synchronously. On a miss,
 * BeginGetResponse leads to GetResponseCallback, which starts a chain of ReadCallback reads. Each
 * read appends to a private accumulator, while plotData holds either the current chunk or
 * everything so far, depending on requestChunks. At end of stream the accumulator is written to
 * the cache file before the final event, and requestChunksFirst/requestChunksLast tell handlers
 * where a chunk falls. url and fileNameIsolatedStorage need to be set before GetData.
 */
using System;
using System.Net;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Runtime.InteropServices;
using ElveZa;

namespace ElveZa.TalriLia
{
    /// <summary>
    /// Handlers get the request itself, so they read plotData and the chunk and cache flags from
    /// it.
    /// </summary>
    public delegate void DelegateDataRecieved(WebDataRequest webDataRequest);

    public class WebDataRequest
    {

        public event DelegateDataRecieved EventDataRecieved;
        HttpWebRequest webRequest;
        WebResponse webResponse;
        Stream responseStream;
        /// <summary>
        /// A fresh array is allocated before every read, so an array handed out earlier is not
        /// overwritten by the next read.
        /// </summary>
        public byte[] buffer;
        public int ChunkSize = 65536;

        public string requestID;
        public string hostname;
        public string sessionId;

        /// <summary>
        /// With requestChunks true, plotData is cut back to the current read and an event fires per
        /// chunk; with it false, plotData accumulates and only the end-of-stream event fires.
        /// </summary>
        public bool requestChunksLast = false;
        public bool requestChunks = true;
        public bool requestChunksFirst = true;

        public bool createIsolatedStorageFile = true;
        public bool cached;
        public bool fetched;
        public bool started;
        public long dataIndex;
        public MemoryStream plotData = new MemoryStream();
        /// <summary>
        /// Collects every byte of the response regardless of requestChunks; CreateIsolatedStorage
        /// writes it to the cache file.
        /// </summary>
        private MemoryStream plotDataIsoStorage = new MemoryStream();
        public string fileNameIsolatedStorage = "";
        public string url;

        //AcQuIT 019059: To saving child documents with respect to seperate network request, it may be required to uniquely save the child documet info.
        //So below parameters can be used to store info like child document idetifier, parent document identifier etc.
        public XmlNode infoNode;
        public XmlNode fmtNode;
        public XmlNode paramNode;

        public WebDataRequest(string host, string session)
        {
            hostname = host;
            sessionId = session;
        }

        /// <summary>
        /// Copies the bytes of plotData into a new stream, so the copies do not share a position,
        /// and leaves the source's plotData rewound to 0. The XmlNode fields are shared references.
        /// Event handlers, the accumulator and the live request are not copied.
        /// </summary>
        public WebDataRequest(WebDataRequest copy)
        {
            this.cached = copy.cached;
            this.ChunkSize = copy.ChunkSize;
            this.createIsolatedStorageFile = copy.createIsolatedStorageFile;
            this.dataIndex = copy.dataIndex;
            this.fetched = copy.fetched;
            this.fileNameIsolatedStorage = copy.fileNameIsolatedStorage;
            this.fmtNode = copy.fmtNode;
            this.hostname = copy.hostname;
            this.infoNode = copy.infoNode;
            this.paramNode = copy.paramNode;

            copy.plotData.Position = 0;
            this.plotData = new MemoryStream(copy.plotData.ToArray());
            this.plotData.Position = 0;
            this.requestChunks = copy.requestChunks;
            this.requestChunksFirst = copy.requestChunksFirst;
            this.requestChunksLast = copy.requestChunksLast;
            this.requestID = copy.requestID;
            this.sessionId = copy.sessionId;
            this.started = copy.started;
            this.url = copy.url;
        }

        // Attempt to pull out the "raw" GUID passed from the server.  It stored in the fmtNode
        // XmlElement if fmtNode is not NULL.  Other wise just return requestID. 
        public string RawGUID
        {
            // Returns the text of fmtNode's rawId child and falls back to requestID when fmtNode
            // or that child is null; a rawId with empty text yields an empty string, not
            // requestID.
            get
            {
                string rawGuid = null;
                if (fmtNode != null)
                {
                    XmlNode rawIdNode = fmtNode["rawId"];
                    if (rawIdNode != null)
                    {
                        rawGuid = rawIdNode.InnerText;
                    }
                }

                if (rawGuid == null)
                {
                    rawGuid = requestID;
                }

                return rawGuid;
            }
        }

        /// <summary>
        /// Rewinds plotData so handlers read from the start; fetched is set on every chunk, not
        /// only the last.
        /// </summary>
        public void DataRecieved(WebDataRequest webDataRequest)
        {
            this.fetched = true;
            this.plotData.Seek(0, SeekOrigin.Begin);

            if (EventDataRecieved != null)
            {
                EventDataRecieved(webDataRequest);
            }
        }
        /// <summary>
        /// On a cache hit, CheckCache has already raised the event on the calling thread before
        /// this returns; otherwise the callbacks and events run when the asynchronous calls
        /// complete.
        /// </summary>
        public void GetData()
        {

            this.started = true;

            if (CheckCache())
            {
                return;
            }

            this.cached = false;
            this.fetched = false;
            // Both streams are emptied so bytes from an earlier fetch by this object don't mix
            // into the new one.
            this.plotData.SetLength(0);
            this.plotDataIsoStorage.SetLength(0);

            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Headers.Add("RawProvider", "true");

                if (sessionId != null)
                {
                    // The session goes out as an ASP.NET_SessionId cookie for hostname, only when
                    // sessionId is not null.
                    Cookie sessionCookie = new Cookie("ASP.NET_SessionId", sessionId, "", hostname);
                    if (webRequest.CookieContainer != null)
                    {
                        webRequest.CookieContainer.Add(sessionCookie);
                    }
                    else
                    {
                        CookieContainer cookieContainer = new CookieContainer();
                        webRequest.CookieContainer = cookieContainer;
                        webRequest.CookieContainer.Add(sessionCookie);
                    }
                }

                // No state object is passed; the callbacks work from this instance's fields.
                webRequest.BeginGetResponse(new AsyncCallback(GetResponseCallback), null);
            }
            catch (Exception e)
            {
                // This is theoretically important for us because our messages
                // are lost mid stream.  For example, if we cancel the BeginGetResponse
                // that requires some of the other queued messages be reposted to the
                // server, however the way this is implmemented here we cannot.
            }
        }

        /// <summary>
        /// An abort before the response arrives makes EndGetResponse throw, so
        /// GetResponseCallback's failure path raises the final event.
        /// </summary>
        public void Abort()
        {
            if (webRequest != null)
                webRequest.Abort();
        }

        void GetResponseCallback(IAsyncResult ar)
        {
            try
            {
                webResponse = webRequest.EndGetResponse(ar);
                responseStream = webResponse.GetResponseStream();
                buffer = new byte[ChunkSize];
                responseStream.BeginRead(buffer, 0, ChunkSize, new AsyncCallback(ReadCallback), null);
            }
            catch (Exception e)
            {
                // The final event fires with fetched still false, so handlers can tell the fetch failed.
                requestChunksLast = true;
                if (EventDataRecieved != null)
                    EventDataRecieved(this);
            }
        }

        void ReadCallback(IAsyncResult ar)
        {
            try
            {
                // A count of 0 marks the end of the response stream.
                int numRead = responseStream.EndRead(ar);

                if (requestChunks)
                {
                    // In chunk mode this also runs at end of stream, so the final event always
                    // carries an empty plotData; for example, after reads of 65536 and 1200 bytes,
                    // the events see 65536, 1200 and then 0 bytes.
                    this.plotData.SetLength(0);
                }

                if (numRead > 0)
                {
                    plotData.Write(buffer, 0, numRead);
                    plotDataIsoStorage.Write(buffer, 0, numRead);

                    if (requestChunks)
                    {
                        // Handlers run before the next read is started, so an exception from a
                        // handler lands in the catch below.
                        DataRecieved(this);

                        // Cleared only after the first chunk's handlers return, so they see it as
                        // true.
                        if (this.requestChunksFirst)
                            this.requestChunksFirst = false;
                    }

                    buffer = new byte[ChunkSize];
                    responseStream.BeginRead(buffer, 0, ChunkSize, new AsyncCallback(ReadCallback), null);
                }
                else
                {
                    requestChunksLast = true;

                    webResponse.Close();
                    responseStream.Close();

                    // The cache file is written before the final event, so handlers told the fetch
                    // is done can find it.
                    if (createIsolatedStorageFile)
                        CreateIsolatedStorage();

                    DataRecieved(this);
                }
            }
            catch (Exception e)
            {
                // Before the end of the stream, a failed read or a failing handler ends the fetch:
                // the response is closed and the final event fires with an empty chunk and fetched
                // false, as when the response fails.
                if (!requestChunksLast)
                {
                    requestChunksLast = true;
                    fetched = false;
                    plotData.SetLength(0);
                    webResponse.Close();
                    if (EventDataRecieved != null)
                        EventDataRecieved(this);
                }
            }
        }

        /// <summary>
        /// plotData is emptied before the lookup, so a cache miss also leaves it empty;
        /// GetFileNames is filtered by the name and each result is then compared exactly.
        /// </summary>
        public bool CheckCache()
        {
            this.plotData.Seek(0, SeekOrigin.Begin);
            this.plotData.SetLength(0);

            IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(
                IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

            // May need to loop here to find reference image
            bool fileExists = false;
            string[] names = isoStore.GetFileNames(fileNameIsolatedStorage);

            foreach (string name in names)
            {
                if (name == fileNameIsolatedStorage)
                {
                    fileExists = true;
                    break;
                }
            }

            // The file exists if this is true...
            if (fileExists)
            {
                BinaryWriter writer = new BinaryWriter(plotData);

                // The whole file is read into one array sized to its length and written into
                // plotData; closing the reader also closes the file stream.
                IsolatedStorageFileStream isoStream = new
                    IsolatedStorageFileStream(fileNameIsolatedStorage, FileMode.Open, isoStore);

                BinaryReader reader = new BinaryReader(isoStream);

                int count = 0;

                try
                {
                    // It's there...
                    byte[] data = new byte[isoStream.Length];
                    reader.Read(data, count, (int)isoStream.Length);
                    writer.Write(data, count, (int)isoStream.Length);
                }
                catch (EndOfStreamException)
                {
                    // It's all here...
                }

                reader.Close();

                // cached is set and the event raised on the caller's thread before true is
                // returned.
                cached = true;
                DataRecieved(this);
            }

            return fileExists;
        }

        /// <summary>
        /// Copies from reader to writer in ChunkSize blocks until a read returns 0, then closes the
        /// reader; exceptions are written to the console.
        /// </summary>
        void StreamIsoStorageFile(BinaryReader reader, BinaryWriter writer)
        {
            try
            {
                byte[] data = new byte[ChunkSize];
                int count = reader.Read(data, 0, ChunkSize);
                writer.Write(data, 0, count);

                while (count > 0)
                {
                    count = reader.Read(data, 0, ChunkSize);
                    writer.Write(data, 0, count);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            reader.Close();
        }

        /// <summary>
        /// Locks on this instance, as CreateIsolatedStorage does, so deleting and creating the
        /// cache file do not overlap. cached is reset only when the file was found.
        /// </summary>
        public bool ClearCache()
        {
            lock (this)
            {
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(
                    IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

                // May need to loop here to find reference image
                bool fileExists = false;
                string[] names = isoStore.GetFileNames(fileNameIsolatedStorage);

                foreach (string name in names)
                {
                    if (name == fileNameIsolatedStorage)
                    {
                        fileExists = true;
                        break;
                    }
                }

                // The file exists if this is true...
                if (fileExists)
                {
                    IsolatedStorageUtils.DeleteIsoStore(fileNameIsolatedStorage, isoStore);
                    cached = false;
                }

                return fileExists;
            }
        }

        // Tell this webdatarequest to modify its file in IsolatedStorage...
        public void CreateIsolatedStorage()
        {
            lock (this)
            {
                // No data, no cache file...
                if (plotDataIsoStorage.Length <= 0)
                    return;

                IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(
                    IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

                // May need to loop here to find reference image
                bool fileExists = false;
                string[] names = isoStore.GetFileNames(fileNameIsolatedStorage);

                foreach (string name in names)
                {
                    if (name == fileNameIsolatedStorage)
                    {
                        fileExists = true;
                        break;
                    }
                }

                // The file exists if this is true...
                if (!fileExists)
                {
                    BinaryReader plotHeadReader = new BinaryReader(plotDataIsoStorage);
                    BinaryWriter writer = null;

                    IsolatedStorageFileStream isoStream = new
                        IsolatedStorageFileStream(fileNameIsolatedStorage, FileMode.CreateNew, isoStore);

                    writer = new BinaryWriter(isoStream);

                    // The file doesn't exist
                    plotDataIsoStorage.Seek(0, SeekOrigin.Begin);

                    int count = 0;

                    try
                    {
                        byte[] data = new byte[plotDataIsoStorage.Length];
                        plotHeadReader.Read(data, count, (int)plotDataIsoStorage.Length);
                        writer.Write(data, count, (int)plotDataIsoStorage.Length);
                    }
                    catch (EndOfStreamException)
                    {
                        // Don't care...
                    }

                    // Closing the writer also closes the file stream and flushes the file.
                    writer.Close();
                }
            }
        }
    }
}
