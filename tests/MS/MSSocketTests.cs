extern alias MS;
using System.Net;
using System.Net.Sockets;
using NUnit.Framework;
using MSSocket = MS::MSSocket;

namespace ElveZa.ServerTests.MS
{
	/// <summary>
	/// The status updater's socket to the instrument's controller, against a listener on this machine.
	/// </summary>
	[TestFixture]
	public class MSSocketTests
	{
		[Test]
		public void ANonBlockingSocketConnectsAndSends()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			MSSocket socket = new MSSocket { NonBlocking = true };
			try
			{
				Assert.IsTrue(socket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
				using (TcpClient peer = listener.AcceptTcpClient())
					Assert.IsTrue(socket.SendNamedMessage("ping", "1234"));
			}
			finally
			{
				socket.Close();
				listener.Stop();
			}
		}
	}
}
