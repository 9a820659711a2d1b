/*
 * Exposes the status collator's channel, unit and stored-data queries to remote callers by
 * forwarding each call to the shared StatusCollator.TheCollator instance. Every method except
 * GetChannelNames passes its arguments and result through unchanged. GetChannelNames also looks
 * the instrument up among the system's remote interfaces, taken from the IRemote given to the
 * constructor or else from Globals.Remote, and rewrites the returned channel names with that
 * instrument's role ID.
 */
using System;
using ElveZa.Remote;
using ElveZa.StatusCollator;
using System.IO;

namespace ElveZa
{
	public class RemoteStatusCollator : MarshalByRefObject , IRemoteStatusCollator
	{
		StatusCollator.StatusCollator statusCollator ;
		private IRemote iRemote = null;

		public RemoteStatusCollator()
		{
			statusCollator = StatusCollator.StatusCollator.TheCollator ;
		}

		//Added for A2 because has multiple syringes is necessary to return correct ids and names for each syringe
		public RemoteStatusCollator(IRemote r)
		{
			iRemote = r;
			statusCollator = StatusCollator.StatusCollator.TheCollator ;
		}	

	/// <summary>
	/// Returning null gives this remoted object an infinite lease, so the remoting runtime never
	/// disconnects it for inactivity.
	/// </summary>
	public override object InitializeLifetimeService() 
	{
		return null;
	}

		public  string [] GetUnits(string instrName)
		{
			return statusCollator.GetUnitStrings(instrName) ;
		}
        
		public float ReadLastValue(string instrumentName, string channelName)
		{
			return statusCollator.ReadLastValue(instrumentName , channelName);
		}

	public int GetChannelCount() 
	{
		return statusCollator.GetChannelCount() ;
	}

	public string [] GetChannelNames(string instrName)
	{
		string[] channelNames = statusCollator.GetChannelNames(instrName) ;
        IInstrumentBase2 iInstrBase = null;
		//for A2 multiple syringes is necessary to return corrects ids and names 
		IInstrumentBase[] systemInstruments = (iRemote == null) ? Globals.Remote.RemoteInterfaces : iRemote.RemoteInterfaces;	
		// Only the first instrument whose Name matches is used; if none matches, iInstrBase stays
		// null and the names come back as the collator returned them.
		foreach(IInstrumentBase iInstr in systemInstruments)
		{
			if(iInstr.Name == instrName)
			{				
				// An instrument that does not implement IInstrumentBase2 also yields null here,
				// which skips the rewrite.
				iInstrBase = iInstr as IInstrumentBase2;
				break;
			}			
		}		
		// Every occurrence of RoleRoot in each name is replaced by RoleID, so with RoleRoot
		// "Syringe" and RoleID "Syringe2", "Syringe Pressure" becomes "Syringe2 Pressure"; the
		// entries of the returned array are overwritten in place.
		if(iInstrBase != null)
		{		
			// replace RoleRoot by RoleID for A2 (the only one with multiple)		
			for(int i=0;i< channelNames.Length;i++)				
				channelNames[i]= channelNames[i].Replace(iInstrBase.RoleRoot,iInstrBase.RoleID);		
		}
		return channelNames;
	}

	public string [] GetChannelIds(string instrName)
	{
		return statusCollator.GetChannelIds(instrName) ;
	}

	public string [] GetInstrumentNames()
	{
		return statusCollator.GetInstrumentNames() ;
	}

	public float[] ReadNewChannelData(string instrumentName, string channelName, DateTime startTime, int resolution,
			int compression, out DateTime endTime)
	{
		return statusCollator.ReadNewChannelData(instrumentName, channelName, startTime, resolution, compression, out endTime) ;
	}

	public float[] ReadChannel(string instrumentName, string channelName, DateTime startTime, DateTime endTime,
		int count, int compression)
	{
		return statusCollator.ReadChannel(instrumentName, channelName, startTime, endTime, count, compression) ;
	}

	public DateTime GetLatestDataTime()
	{
		return statusCollator.GetLatestDataTime() ;
	}

	public DateTime GetEarliestDataTime()
	{
		return statusCollator.GetEarliestDataTime() ;
	}

	public DateTime GetEndTime(string instrumentName, int chIndex)
	{
		return statusCollator.GetEndTime(instrumentName, chIndex) ;
	}

	public void SaveChannelsAs(string[] instrumentNames, string[] channelsToSave,
		string[] channelIds, DateTime startTime, DateTime endTime, Stream stream)
	{
		statusCollator.SaveChannelsAs( instrumentNames, channelsToSave, channelIds, startTime, endTime, stream) ;
	}

	public void SaveChannelsAsText(string[] instrumentNames,
		string[] channelsToSave, DateTime startTime, DateTime endTime, Stream stream)
	{
		statusCollator.SaveChannelsAsText( instrumentNames, channelsToSave, startTime, endTime, stream) ;
	}
	}
}
