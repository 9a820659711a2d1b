using Northwoods.Go ;

namespace ElveZa
{
	//
	// For the sake of supporting the animation (ability to restart it
	// in a particular format) for the different types of modules, the
	// interface below is used to marshall this interaction.
	//
	public interface IAMTFormManager
	{
		/// <summary>
		/// Lets each kind of module restart its own animation.
		/// </summary>
		void RestartAnimation() ;
	}
}
