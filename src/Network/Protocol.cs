/*
 * Shared wire settings: the TCP port, UTF-8 text encoding, the millisecond sleep used by polling
 * loops, and the ';' terminator that MessageBuffer.read splits on.
 */
using System.Text;

namespace OnlineRpg.Network
{
	/// <summary>
	/// 通信プロトコル
	/// </summary>
	public class Protocol
	{
		public static readonly int Port = 6154;

		public static readonly Encoding DefaultEncoding = Encoding.UTF8;

		public static readonly int ThreadLoopDelay = 10;

		private static string endCharactor = ";";

		public Protocol()
		{
		}

		public static string appendEndCharactor(string message)
		{
			return message + endCharactor;
		}
	}
}
