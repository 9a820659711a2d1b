/*
 * Reads the embedded resource ElveZa.Brand.xml as text on first access and caches it in a static
 * field for later reads.
 */
namespace ElveZa
{
	using System.IO;

	public class BrandResourcesClass
	{
		#region Static Fields

		private static string result = string.Empty;

		#endregion

		#region Public Properties

		public static string BrandXml
		{
			get
			{
				// A resource whose text is empty is read again on every access, because the empty
				// string also marks the cache as not yet loaded.
				if (string.IsNullOrEmpty(result))
				{
					using (Stream resource = typeof(BrandResourcesClass).Assembly.GetManifestResourceStream("ElveZa.Brand.xml"))
					{
						using (StreamReader reader = new StreamReader(resource))
						{
							result = reader.ReadToEnd();
						}
					}
				}

				return result;
			}
		}

		#endregion
	}
}
