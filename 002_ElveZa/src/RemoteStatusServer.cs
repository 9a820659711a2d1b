using System;
using ElveZa.I18n;
using ElveZa.Remote;
using ElveZa.RemoteStatus;
using ElveZa.StatusCollator;

namespace ElveZa
{
	/// <summary>
	/// Hands out per-client buffers and automation instruments; the lease is infinite, like the
	/// collator facade.
	/// </summary>
	public class RemoteStatusServer : MarshalByRefObject , IRemoteStatusServer, IRemoteAMTServer
	{
		public RemoteStatusServer()
		{
		}

		public override object InitializeLifetimeService() 
		{
			return null;
		}

		public IRemoteBuffer GetBuffer(string instrumentName, bool enableInjectionMarks, 
			string[] channelNames, string[] channelIds, int[] resolutionsInMS, string[] units)
		{
			// If buffer creation throws, the error is logged and a RemoteBuffer wrapping null is
			// still returned, so callers get no exception.
			ChannelBuffer chb = null ;
			try
			{
				chb = StatusCollator.StatusCollator.TheCollator.CreateChannelBuffer(instrumentName, enableInjectionMarks, 
					channelNames, channelIds, resolutionsInMS, units) ;
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e) ;
			}
			return new RemoteBuffer(chb) ;
		}

		public IRemoteAMT GetRemoteAMT(string instrumentID)
		{
			// Stays null when there is no broker, when the lookup throws, or when the instrument
			// is not an IRemoteAMT.
			IRemoteAMT amt = null;
			try
			{			
				//Improvement for pump enhancement. We need to have an specific instrument defined from the broker
				//using the id sent from AMT (needed for the servicepump calibration from A1 to MPX)
				if( Globals.Broker != null )
					amt = ((IBroker2)Globals.Broker).GetAutomationInstrumentById( instrumentID ) as IRemoteAMT;
			}
			catch( Exception )
			{
			}
			return amt;
		}
	}
}
