using System;
using System.Reflection;
using System.Resources;

namespace ElveZa {
	class ControlPanelContext : IDisposable {
		private bool isLocked;

		public ControlPanelContext() {
			Lock();
		}

		void Lock() {
			if (m == null) {
				m = new MutexSecurity.MutexCreator().CreateMutexNoSecurity("PDAControlPanelContext");
			}
			// WaitOne blocks until no other ControlPanelContext on the machine holds the named
			// mutex, so the constructor can stall indefinitely; IsLocked records whether it was
			// acquired. A mutex abandoned by another holder also counts as acquired.
			try {
				this.isLocked = m.WaitOne();
			} catch (System.Threading.AbandonedMutexException) {
				this.isLocked = true;
			}
		}

		public bool IsLocked {
			get { return this.isLocked; }
		}

		public void Dispose() {
			// Release only when this instance acquired the mutex, since releasing one the thread
			// does not own throws.
			if (this.isLocked) {
				m.ReleaseMutex();
			}
		}

		static System.Threading.Mutex m;
	}

	[InitializeResources()]
	class Resources : AcquityResources {
		private static ResourceManager rm = null;
		private static Assembly assy = null;
		/// <summary>
		/// Runs during static initialization, before Initialize, so identityInfo may still be
		/// null when Initialize runs.
		/// </summary>
		private static IdentityInfo identityInfo = Identity.Info();
		private static string name = string.Empty;

		static ResourceManager _Initialize(string nm, Assembly a) {
			AcquityResources.SetCulture();
			return new ResourceManager(nm, a);
		}

		public static void Initialize(Assembly a) {
			// Only the first call has effect; later assemblies are ignored once rm exists.
			if (rm == null) {
				assy = a;
				name = "ElveZa." + ((identityInfo != null) ? identityInfo.ConsoleAssy : string.Empty);
				rm = _Initialize(name, assy);

				if ((identityInfo != null) && (identityInfo.IsValid == true)) {
					AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot,
						identityInfo.CoreResources, identityInfo.Resources);
				}
			}
		}

		public static string GetString(string resourceName) {
			// rm is passed by ref so the base class may create or replace it.
			return AcquityResources.GetString(resourceName, name, assy, ref rm);
		}

		public static string GetICSEnumeration(string typeName, string id) {
			if ((identityInfo != null) && (identityInfo.IsValid == true)) {
				return AcquityResources.GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
			}

			return string.Empty;
		}
	}
}
