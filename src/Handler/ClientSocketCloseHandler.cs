/*
 * Delegate signature for events raised when a client socket closes.
 */
namespace OnlineRpg.Handler
{
	public delegate void ClientSocketCloseHandler(object sender, ClientSocketCloseEventArgs e);
}
