/*
 * Exposes the process-wide StatusCollator to remote clients as a marshal-by-reference object, so
 * every instance reads the same channel data. Nearly every method passes its call straight through
 * to that shared collator. The lease is disabled, so a published instance stays available while
 * the server runs. GetChannelNames alone does extra work: it rewrites each channel name using the
 * role of the matching remote instrument. That instrument is looked up through the IRemote given
 * at construction or, without one, through Globals.s_IRemote.
 */
using System;
using ElveZa.Remote;
using System.IO;

namespace ElveZa
{
	/// <summary>
	/// Remote handle class for interface to StatusCollator
	/// </summary>
	public class RemoteStatusCollator : MarshalByRefObject, IRemoteStatusCollator
	{
		StatusCollator statusCollator;
		/// <summary>
		/// When null, GetChannelNames searches Globals.s_IRemote instead.
		/// </summary>
		IRemote iRemote = null; // will be set if RemoteStatusCollator is constructed with IRemote parameter

		/// <summary>
		/// Default Constructor
		/// Uses the default StatusCollator
		/// </summary>
		public RemoteStatusCollator()
		{
			// Both constructors bind to the same static collator, so state is never per instance.
			statusCollator = StatusCollator.TheCollator;
		}

		public RemoteStatusCollator( IRemote r )
		{
			iRemote = r;
			statusCollator = StatusCollator.TheCollator;
		}
		public override Object InitializeLifetimeService()
		{
			// A null lease gives the object an unlimited lifetime, so remote references to it do
			// not expire.
			return null;
		}	

		// Delegators to StatusCollator
		public string[] GetUnits(string instrName)
		{
			return statusCollator.GetUnitStrings(instrName);
		}
		public float ReadLastValue(string instrumentName,
									string channelName)
		{
			return statusCollator.ReadLastValue(instrumentName,channelName);
		}
		public Int32 GetChannelCount()
		{
			return statusCollator.GetChannelCount();
		}
		public string[] GetChannelNames(string instrName)
		{
			string [] channelNames = statusCollator.GetChannelNames(instrName);
			IInstrumentBase2 ib2 = null;
			
			// look for instrument interface which poses as an IInstrumentBase2 object
			// for the instrument with the specified name if it exists 
			IInstrumentBase[] remIntfs = (this.iRemote==null)?Globals.s_IRemote.RemoteInterfaces:iRemote.RemoteInterfaces;
			foreach( IInstrumentBase ii in remIntfs )
			{

				if(ii.Name==instrName)
				{
					// swap out instrument roles in the channel names
					ib2 = ii as ElveZa.Remote.IInstrumentBase2;
					break;
				}
			}
			if( ib2 != null )
			{
				for( int i=0; i < channelNames.Length; i++) 
				{
					// Every occurrence of RoleRoot in each channel name is replaced by RoleID;
					// names without it are left as they are.
					channelNames[i]=channelNames[i].Replace(ib2.RoleRoot,ib2.RoleID);
				}
			}


			return channelNames;
		}
		public string[] GetChannelIds(string instrName)
		{
			return statusCollator.GetChannelIds(instrName);
		}
		public string[] GetInstrumentNames()
		{
			return statusCollator.GetInstrumentNames();
		}
		public float[] ReadNewChannelData(string instrumentName,
											string channelName, 
											DateTime startTime,
											int resolution,
											int compression,
											out DateTime endTime )
		{
			// endTime is filled by the collator and passed back to the remote caller unchanged.
			return statusCollator.ReadNewChannelData(instrumentName, 
											channelName,
											startTime,
											resolution,
											compression,
											out endTime);
		}
		public float[] ReadChannel(string instrumentName, 
										string channelName, 
										DateTime startTime, 
										DateTime endTime, 
										int count, 
										int compression)
		{
			return statusCollator.ReadChannel( instrumentName,
										 channelName, 
										 startTime, 
										 endTime, 
										 count, 
										 compression);
			
		}

		public DateTime GetLatestDataTime()
		{
			return statusCollator.GetLatestDataTime();
		}
		public DateTime GetEarliestDataTime()
		{
			return statusCollator.GetEarliestDataTime();
		}
		public DateTime GetEndTime(string instrumentName, int chIndex)
		{
			return statusCollator.GetEndTime(instrumentName,chIndex);
		}
		public void SaveChannelsAs(string [] instrumentNames, string [] channelsToSave, string [] channelIds, DateTime startTime, DateTime endTime, Stream stream)
		{
			statusCollator.SaveChannelsAs(instrumentNames,channelsToSave,channelIds,startTime,endTime,stream);
		}
		public void SaveChannelsAsText(string [] instrumentNames, string [] channelsToSave, DateTime startTime, DateTime endTime, Stream stream)
		{
			statusCollator.SaveChannelsAsText(instrumentNames,channelsToSave,startTime,endTime,stream);
		}
	} // class RemoteStatusCollator
}
