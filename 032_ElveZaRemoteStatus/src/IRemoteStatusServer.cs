/*
 * Declares the COM-visible remoting contract: a server hands out an IRemoteBuffer for a named
 * instrument and channel set, and the caller then pushes status details and channel data into that
 * buffer.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;

namespace ElveZa.RemoteStatus
{
	/// <summary>
	/// The fixed GUID keeps this interface's COM identity stable, so COM callers built against it
	/// keep resolving it.
	/// </summary>
	[Guid("CFB096E7-FFF8-4c32-9AA2-3387E99A32C9")]
	public interface IRemoteBuffer
	{
		/// <summary>
		/// Called when a new status has been requested.
		/// </summary>
		/// <param name="currentState">The expected state of the module</param>
		/// <param name="statusDetail">Contains ["CODE:MESSAGE"] typical instrument fault or other detailed instrument condition</param>
		void OnStatusDetail(string currentState, string statusDetail);

		/// <summary>
		/// Called when new data is available from the device for one channel that is being buffered.
		/// </summary>
		/// <param name="channelIndex">The index of the channel that is being buffered.</param>
		/// <param name="data">The value of data available from the device (step plot compatible).</param>
		void OnSingleChannelStatusData(int channelIndex, float[] data);

		/// <summary>
		/// Called when new data is available from the device for the channels that are being buffered.
		/// </summary>
		/// <param name="data">The value of data available from the device (step plot compatible).</param>
		void OnChannelStatusData(object[] data);
	}

	[Guid("C00533C6-5EAD-4806-ABF0-7CACDACA9AE1")]
	public interface IRemoteStatusServer
	{
		/// <summary>
		/// The channel arrays are read together by position: entry i of names, ids, resolutions and
		/// units describes the same channel, as the example values on the client side show.
		/// </summary>
		IRemoteBuffer GetBuffer(string instrumentName, bool enableInjectionMarks,
			string[] channelNames, string[] channelIds,
			int[] resolutionsInMS,
			string[] units);
	}
}
