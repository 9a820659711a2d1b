/*
 * Forwards remoted status callbacks to the ChannelBuffer given at construction; each of the three
 * callbacks is silently dropped when that buffer is null.
 */
using System;
using System.Runtime.Remoting;
using ElveZa.RemoteStatus;

namespace ElveZa
{
	public class RemoteBuffer : MarshalByRefObject, IRemoteBuffer  
	{
		private ChannelBuffer _buffer = null;

		public RemoteBuffer(ChannelBuffer buffer) {
		  _buffer = buffer;
		}

		/// <summary>
		/// Returning null gives this object an unlimited remoting lease, so it stays reachable for
		/// remote callers.
		/// </summary>
		public override object InitializeLifetimeService() 
		{
			return null;
		}

		public void OnStatusDetail(string currentState, string statusDetail) {
			if(_buffer != null)
				_buffer.OnStatusDetail(currentState, statusDetail);
		}

		public void OnSingleChannelStatusData(int channelIndex, float[] data) {
			if(_buffer != null)
				_buffer.OnSingleChannelStatusData(channelIndex, data);
		}

		public void OnChannelStatusData(object[] data) {
			if(_buffer != null)
				_buffer.OnChannelStatusData(data);
		}
	}
}
