using System;

namespace ElveZa
{
	/// <summary>
	/// Marks a property of a CachedRemoteAdapter whose cached field is filled from the remote
	/// property of the same name. ErrorMessage replaces the default "Unable to retrieve" text, and
	/// AddWait makes the update release getters waiting on the property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public abstract class UpdateAttribute : Attribute
	{
		private string errorMessage = null;
		private bool addWait = true;

		/// <summary>
		/// The message logged when the update fails; null for the default message.
		/// </summary>
		public string ErrorMessage
		{
			get { return errorMessage; }
			set { errorMessage = value; }
		}

		/// <summary>
		/// True when the update sets the property's reset event, so that GetValue returns once the
		/// first value has been fetched.
		/// </summary>
		public bool AddWait
		{
			get { return addWait; }
			set { addWait = value; }
		}
	}

	/// <summary>
	/// The property is refreshed from the remote at the adapter's update interval.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class RegularUpdateAttribute : UpdateAttribute
	{
	}

	/// <summary>
	/// The property is read from the remote once, when the adapter is initialized.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class SingleUpdateAttribute : UpdateAttribute
	{
	}
}
