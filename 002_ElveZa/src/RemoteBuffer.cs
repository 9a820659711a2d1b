/*
 * Exposes a ChannelBuffer to remote clients as a marshal-by-reference object, forwarding each
 * status callback to the wrapped buffer and dropping calls when none was given.
 */
using ElveZa.RemoteStatus;

namespace ElveZa
{
    public class RemoteBuffer : System.MarshalByRefObject, IRemoteBuffer
    {
        ChannelBuffer _buffer = null;

        public RemoteBuffer(ChannelBuffer buffer)
        {
            _buffer = buffer;
        }

        /// <summary>
        /// Returning null gives an infinite lease, so the remoting lease manager never disconnects
        /// this object while the process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region IRemoteBuffer Members

        public void OnStatusDetail(string currentState, string statusDetail)
        {
            if (_buffer != null)
                _buffer.OnStatusDetail(currentState, statusDetail);
        }

		public void OnSingleChannelStatusData(int channelIndex, float[] data)
		{
			if(_buffer != null)
				_buffer.OnSingleChannelStatusData(channelIndex, data);
		}

		public void OnChannelStatusData(object[] data)
		{
			if(_buffer != null)
				_buffer.OnChannelStatusData(data);
		}

        #endregion
    }
}
