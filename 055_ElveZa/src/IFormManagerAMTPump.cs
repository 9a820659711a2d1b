/*
 * Declares one click-handler signature, OnWetPrimeClick, taking the usual sender and event
 * arguments.
 */
using System;
namespace ElveZa
{
	public interface IFormManagerAMTPump
	{
		void OnWetPrimeClick(System.Object sender, System.EventArgs e);
	}
}
