/*
 * Event signature ServerConnector uses to hand text lines to display.
 */
namespace OnlineRpg.Handler
{
	public delegate void DisplayMessageHandler(object sender, DisplayMessageEventArgs e);
}
