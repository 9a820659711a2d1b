/*
 * Lets a form have its system image refreshed on request.
 */
namespace ElveZa
{
	public interface ISystemForm
	{
        void UpdateSystemImage();
    }
}
