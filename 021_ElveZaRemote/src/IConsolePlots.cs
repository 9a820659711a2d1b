/*
 * Declares one call asking to show a console plot for a channel ID.
 */
namespace ElveZa.Remote
{
    public interface IConsolePlots
    {
        bool ShowConsolePlot(string channelID);
    }
}
