using System;
using INSTRUMENTIFCLib;
using AcquityPDAServerLib;

namespace ElveZa
{
    #region interface IServerLib

	///<summary>
	///	<para>Resolves to the required server library interface for all .NET console drivers.
	///	The interface is SAFEARRAY free but not class free, since IInstrument and IDetector types are passed around.</para>
	///<seealso cref="ServerLibClass"/>
	///</summary>
	///<further-information>
	///Console driver API documentation</further-information>
	public interface IServerLib
	{
        IPDADiagnostics IDiag { get; }
        PDAServerClass PDAServerClass { get; }
        /// <summary>
        /// The class implements these getters with 'as' casts, so each yields null instead of
        /// throwing when the server object lacks that interface.
        /// </summary>
        IInstrument IInstr { get; }
        IInstrument3 IInstr3 { get; }
		IDetector IDetector { get;}


	}

	#endregion //IServerLib


	#region class ServerLibClass

	///<summary>
	/// Console driver API class.
	///	<para>Resolves to the required server library class for all .NET console drivers.
	///	See <see cref="IServerLib"/> for further documentation about interface functions.
	///	This class implementation is SAFEARRAY free but not class free, since IInstrument and IDetector types are passed around.</para>
	///<seealso cref="IServerLib"/>
	///</summary>
	///<further-information>
	///Console driver API documentation</further-information>
	public class ServerLibClass : IServerLib
	{
		//:COM CLASS MEMBER:
		//Type getter property for the 2500PDAServerClass API server debug interface
		public IPDADiagnostics IDiag { get { return serverClass; } }

		//Type getter property for the 2500PDAServer API server debug interface
		public PDAServerClass PDAServerClass { get { return serverClass; } }

		//Type getter property for the 2500PDAServer API server interface
		public IInstrument IInstr { get { return (serverClass as IInstrument); } }

		//Type getter property for the 2500PDAServer API server interface
		public IInstrument3 IInstr3 { get { return (serverClass as IInstrument3); } }
	
		//Type getter property for the 2500PDAServer API server interface
		public IDetector IDetector { get { return (serverClass as IDetector); } }

		public const string GUID_CONTROL_PANEL = "C9C912F7-72EF-4B35-9D44-0AD6A7D3B826";
		
		/// <summary>
		/// Created together with the wrapper. Every getter above returns this one object, either
		/// directly or as another interface, so all of them share a single server instance.
		/// </summary>
		protected AcquityPDAServerLib.PDAServerClass serverClass = new AcquityPDAServerLib.PDAServerClass();
	}

    #endregion //class ServerLibClass
}
