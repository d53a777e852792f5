/*
 * Serves one connected player on its own thread: Listen reads bytes, decodes them into a
 * MessageBuffer and hands each complete command to RemoteCall, which dispatches on its first three
 * letters. Broadcasts go through the owning ServerConnector, whose shared data keeps the last
 * battlefield and background commands so a newcomer receives them at login. The connection ends on
 * "EXT", a closed socket or any exception, and each path stops the loop and reports to the
 * connector.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Text;

using WsLib.Forms;

namespace OnlineRpg.Network
{
	/// <summary>
	/// ServerConnectorClient の概要の説明です。
	/// </summary>
	public class ServerConnectorClient
	{
		private string name;

		private TcpClient tcpClient;
		private NetworkStream networkStream;
		private Thread thread;
		private byte[] readBuffer;
		private ServerConnector serverConnector;

		private bool listening;

		public ServerConnectorClient(ServerConnector serverConnector,TcpClient tcpClient)
		{
			try
			{
				this.tcpClient = tcpClient;
			
				networkStream = tcpClient.GetStream();

				this.serverConnector = serverConnector;

				readBuffer = new byte[tcpClient.ReceiveBufferSize];
			}
			catch(Exception ex)
			{
				ExceptionBox.Show(ex);
			}
		}

		public void StartListening()
		{
			try
			{
				thread = new Thread(new ThreadStart(Listen));
				thread.Start();
			}
			catch(Exception ex)
			{
				ExceptionBox.Show(ex);
			}
		}

		public void StopListening()
		{
			 listening = false;
			tcpClient.Close();
		}

		private void NotifySocketClosed()
		{
			serverConnector.NotifyCloseClient(this);
		}

		private void Listen()
		{
			listening = true;

			MessageBuffer messageBuffer = new MessageBuffer();
			// The decoder keeps the bytes of a character that is split between two reads.
			Decoder decoder = Protocol.DefaultEncoding.GetDecoder();
			// Sized with GetMaxCharCount so decoding a completely full readBuffer always fits.
			char[] charBuffer = new char[Protocol.DefaultEncoding.GetMaxCharCount(readBuffer.Length)];

			while(listening)
			{
				try
				{
					// receive message
					if(networkStream.DataAvailable)
					{
						int numberOfBytesRead = networkStream.Read(readBuffer,0,tcpClient.ReceiveBufferSize);

						int numberOfChars = decoder.GetChars(readBuffer,0,numberOfBytesRead,charBuffer,0);
						messageBuffer.write(new string(charBuffer,0,numberOfChars));
					}
					else if(messageBuffer.isEmpty() && tcpClient.Client.Poll(0,SelectMode.SelectRead) && tcpClient.Available == 0)
					{
						// every command is handled and the socket is readable with no data: the
						// client closed the connection without "EXT"
						StopListening();
						NotifySocketClosed();
						break;
					}

					// Only one command is taken per pass, so a burst like "LOGp1;ROLd6;" is
					// handled over two passes about ThreadLoopDelay ms apart.
					string command = messageBuffer.read();

					if(command.Length != 0)
					{
						RemoteCall(command);
					}
				}
				catch(Exception ex)
				{
					// Any exception ends this client, including the one Substring throws for a
					// command shorter than three characters.
					ExceptionBox.Show(ex);
					StopListening();
					NotifySocketClosed();
					break;
				}

				Thread.Sleep(Protocol.ThreadLoopDelay);
			}
		}

		public void SendMessage(string message)
		{
			message = Protocol.appendEndCharactor(message);

			// When the stream cannot write, the message is dropped; write errors reach the caller,
			// where BroadCast treats them as a logout.
			if(networkStream.CanWrite)
			{
				byte[] bytes = Protocol.DefaultEncoding.GetBytes(message);
				// The client's own thread and the thread of a broadcast may write at once.
				lock(networkStream)
				{
					networkStream.Write(bytes,0,bytes.Length);
					networkStream.Flush();
				}
			}
		}

		private void RemoteCall(string command)
		{			
			// get Method Call
			string method = GetMethodString(command);
			string parameter = GetParameterString(command);

			// generate invoke message
			string message = string.Empty;

			// Unknown methods match no case and are ignored.
			switch(method)
			{
				case "LOG":	// login name
					message = "Login: " + parameter;

					// The login broadcast also reaches this client, and Name is set only
					// afterward; the stored BFC and BFB commands then bring the newcomer to the
					// current battlefield and background.
					serverConnector.DisplayMessage(message);
					serverConnector.BroadCast("MSG"+message);

					Name = parameter;

					if(serverConnector.serverData.LastBfcCommand.Length != 0)
					{
						SendMessage(serverConnector.serverData.LastBfcCommand);
					}
					if(serverConnector.serverData.LastBfbCommand.Length != 0)
					{
						SendMessage(serverConnector.serverData.LastBfbCommand);
					}

					break;
				case "BFC": // battlefield square square x y
					// Stored whole, prefix included, so the next LOG can resend it unchanged.
					serverConnector.serverData.LastBfcCommand = command;
					serverConnector.BroadCast(command);

					break;
				case "BFB": // background background filename
					serverConnector.serverData.LastBfbCommand = command;
					serverConnector.BroadCast(command);

					break;
				case "ROL":
					// Name stays null until LOG, which concatenation renders as "[] text".
					message = "[" + Name + "] " + parameter;

					serverConnector.BroadCast("MSG"+message);
					break;
				case "EXT": // exit
					// StopListening clears listening, so Listen exits after this pass.
					StopListening();
					NotifySocketClosed();
					break;
			}
		}

		private string GetMethodString(string command)
		{
			// Example: "ROL2d6" splits into "ROL" and "2d6".
			return command.Substring(0,3);
		}

		private string GetParameterString(string command)
		{
			return command.Substring(3,command.Length-3);
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				this.name = value;
			}
		}
	}
}
