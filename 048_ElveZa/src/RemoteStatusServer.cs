using System;

using ElveZa;
using ElveZa.Remote;
using ElveZa.RemoteStatus;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace ElveZa
{
    /// <summary>
    /// RemoteStatusServer exposed to remote clients.
    /// Hands out channel buffers from the StatusCollator and
    /// automation instruments from the broker.
    /// </summary>
    public class RemoteStatusServer : MarshalByRefObject, IRemoteStatusServer, IRemoteAMTServer
    {
        public RemoteStatusServer()
        {
        }
        /// <summary>
        /// Returning null gives this object an infinite lease, so remoting never collects it while
        /// the server runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #region IRemoteStatusServer implementation
        /// <summary>
        /// GetBuffer.  Create a ChannelBuffer in the StatusCollator
        /// and wrap it in a RemoteBuffer for the client.
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="enableInjectionMarks"></param>
        /// <param name="channelNames"></param>
        /// <param name="channelIds"></param>
        /// <param name="resolutionsInMS"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public IRemoteBuffer GetBuffer(string instrumentName,
            bool enableInjectionMarks,
            string[] channelNames,
            string[] channelIds,
            int[] resolutionsInMS,
            string[] units)
        {
            ChannelBuffer chan = null;
            try
            {
                chan = StatusCollator.TheCollator.CreateChannelBuffer(instrumentName,
                    enableInjectionMarks,
                    channelNames,
                    channelIds,
                    resolutionsInMS,
                    units);
            }
            catch (Exception exc)
            {
                // A failure is logged and the client still receives a RemoteBuffer, wrapping null.
                TraceLog.WriteException(exc);
            }
            return new RemoteBuffer(chan);
        }

        public IRemoteAMT GetRemoteAMT(string instrumentID)
        {
            IRemoteAMT amt = null;
            try
            {
                // A null broker or any exception from the lookup yields null, so callers must
                // handle a null result.
                if (Globals.Broker != null)
                    amt = ((IBroker2)Globals.Broker).GetAutomationInstrumentById(instrumentID);
            }
            catch (Exception)
            {
            }
            return amt;
        }
        #endregion
    }
}
