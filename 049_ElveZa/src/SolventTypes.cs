/*
 * Converts solvent type strings between the fixed invariant values held in the constants below and
 * display text read from Resources, in both directions, over the same nine resource keys. Both
 * single-value conversions return their input unchanged when nothing matches, so an unknown or
 * already-converted type string passes through as is.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElveZa
{
	public class SolventTypes
	{
		//
		// Data
		//

		public const string None			= "None";
		public const string Acid			= "Acid";
		public const string Aqueous			= "Aqueous";
		public const string Base			= "Base";
		public const string BufferSystem	= "BufferSystem";
		public const string BufferSalt		= "BufferSalt";
		public const string BufferOrganic	= "BufferOrganic";
		/// <summary>
		/// The constant's name and value differ: stored and compared text is "Modifier", and its
		/// resource key is "SolventTypeModifier".
		/// </summary>
		public const string OrganicModifier	= "Modifier";
		public const string Salt			= "Salt";

		//
		// Conversion Helpers 
		//

		public static List<string> GetLocalizedSolventTypes()
		{
			// Attempt to...
			try
			{
				// Entries are added in the same order as the constants are declared, so index 0 is
				// None and index 8 is Salt. Any exception from a resource lookup makes the whole
				// method return null rather than a partial list.
				List<string> localized = new List<string>();
				localized.Add(Resources.GetString("SolventTypeNone"));
				localized.Add(Resources.GetString("SolventTypeAcid"));
				localized.Add(Resources.GetString("SolventTypeAqueous"));
				localized.Add(Resources.GetString("SolventTypeBase"));
				localized.Add(Resources.GetString("SolventTypeBufferSystem"));
				localized.Add(Resources.GetString("SolventTypeBufferSalt"));
				localized.Add(Resources.GetString("SolventTypeBufferOrganic"));
				localized.Add(Resources.GetString("SolventTypeModifier"));
				localized.Add(Resources.GetString("SolventTypeSalt"));
				return localized;
			}
			// If an exception occurs...
			catch (Exception) { }

			// Indicate that we failed to retrieve the list.
			return null;
		}

		public static string GetLocalizedSolventType(string invariantSolventType)
		{
			// A null input matches none of the constants, falls through, and comes back as null.
			if (invariantSolventType == SolventTypes.None)				{ return Resources.GetString("SolventTypeNone"); }
			if (invariantSolventType == SolventTypes.Acid)				{ return Resources.GetString("SolventTypeAcid"); }
			if (invariantSolventType == SolventTypes.Aqueous)			{ return Resources.GetString("SolventTypeAqueous"); }
			if (invariantSolventType == SolventTypes.Base)				{ return Resources.GetString("SolventTypeBase"); }
			if (invariantSolventType == SolventTypes.BufferSystem)		{ return Resources.GetString("SolventTypeBufferSystem"); }
			if (invariantSolventType == SolventTypes.BufferSalt)		{ return Resources.GetString("SolventTypeBufferSalt"); }
			if (invariantSolventType == SolventTypes.BufferOrganic)		{ return Resources.GetString("SolventTypeBufferOrganic"); }
			if (invariantSolventType == SolventTypes.OrganicModifier)	{ return Resources.GetString("SolventTypeModifier"); }
			if (invariantSolventType == SolventTypes.Salt)				{ return Resources.GetString("SolventTypeSalt"); }
	
			return invariantSolventType;
		}

		/// <summary>
		/// Each test does a fresh resource lookup and the first match wins, so if two keys held the
		/// same display text, the earlier type would always be chosen.
		/// </summary>
		public static string GetInvariantSolventType(string localizedSolventType)
		{
			if (localizedSolventType == Resources.GetString("SolventTypeNone"))				{ return SolventTypes.None; }
			if (localizedSolventType == Resources.GetString("SolventTypeAcid"))				{ return SolventTypes.Acid; }
			if (localizedSolventType == Resources.GetString("SolventTypeAqueous"))			{ return SolventTypes.Aqueous; }
			if (localizedSolventType == Resources.GetString("SolventTypeBase"))				{ return SolventTypes.Base; }
			if (localizedSolventType == Resources.GetString("SolventTypeBufferSystem"))		{ return SolventTypes.BufferSystem; }
			if (localizedSolventType == Resources.GetString("SolventTypeBufferSalt"))		{ return SolventTypes.BufferSalt; }
			if (localizedSolventType == Resources.GetString("SolventTypeBufferOrganic"))	{ return SolventTypes.BufferOrganic; }
			if (localizedSolventType == Resources.GetString("SolventTypeModifier"))			{ return SolventTypes.OrganicModifier; }
			if (localizedSolventType == Resources.GetString("SolventTypeSalt"))				{ return SolventTypes.Salt; }

			// An input that is already invariant, such as "Acid" when its display text differs,
			// comes back unchanged.
			return localizedSolventType;
		}
	}
}
