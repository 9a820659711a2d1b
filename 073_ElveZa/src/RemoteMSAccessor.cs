namespace ElveZa
{
    /// <summary>
    /// Provides singleton access to the raw MS detector remoting interface
    /// </summary>
    public static class RemoteMSAccessor
    {
		/// <summary>
		/// Gets the raw MS detector remoting interface
		/// </summary>
		public static ElveZa.Remote.IRemoteMS Instance
		{
			get
			{
				// A failed connect is logged, not thrown; while Globals.s_IRemote stays null, each
				// later get tries again.
				if (null == Globals.s_IRemote)
				{
					try
					{
						Connection c = new Connection();
						Globals.s_IRemote = c.CreateRemoteSystem(MSGlobals.ConnectionArgs);
					}
					catch (System.Exception x)
					{
						TraceLog.WriteException(x);
					}
				}
				return MSGlobals.RemoteMS;
			}
		}
    }
}
