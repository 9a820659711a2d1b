namespace ElveZa
{
	/// <summary>
	/// A form that keeps settings between runs. FormPersistence calls LoadPersistentSettings when
	/// the form loads and StorePersistentSettings when it closes.
	/// </summary>
	public interface IFormPersistence
	{
		void LoadPersistentSettings();
		void StorePersistentSettings();
	}
}
