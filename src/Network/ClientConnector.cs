/*
 * Client side of the TCP connection to the game server. Connect opens the socket, starts a
 * background thread running Listen and sends the login; messages out are three-letter codes with
 * their text, written under a lock on the stream. Listen decodes bytes into text, MessageBuffer
 * cuts it into commands, and Dispatch hands each one to RemoteCall on the synchronizing object's
 * thread, where the code chooses a handler or event. The connected flag is shared by Disconnect
 * and Listen: the first of them to find it true clears it and closes the socket.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using OnlineRpg.Dice;
using OnlineRpg.Handler;

namespace OnlineRpg.Network
{
	/// <summary>
	/// サーバに接続するクライアント
	/// </summary>
	public class ClientConnector
	{
		private string userName;

		private TcpClient tcpClient;
		private NetworkStream networkStream;

		/// <summary>
		/// Volatile because the caller's thread and the Listen thread both read and write it.
		/// </summary>
		private volatile bool connected;

		/// <summary>
		/// The handlers touch the main form's controls, so received commands are handled on the
		/// thread of this object. Without one they are handled on the receive thread.
		/// </summary>
		private ISynchronizeInvoke synchronizingObject;

		private DisplayMessageHandler displayMessageHandler;

		public event DisplayBattleFieldHandler updateFigureEvent;
		public event DisplayBattleFieldHandler updateBackgroundEvent;
		public event ClientSocketCloseHandler clientSocketCloseEvent;

		private delegate void RemoteCallDelegate(string command);

		public ClientConnector(ISynchronizeInvoke synchronizingObject)
		{
			this.synchronizingObject = synchronizingObject;
		}

		/// <summary>
		/// サーバに接続し、ログインする
		/// </summary>
		public void Connect(string hostname, string userName, DisplayMessageHandler displayMessageHandler)
		{
			// The constructor connects at once and throws on failure, before any field below is
			// set.
			tcpClient = new TcpClient(hostname, Protocol.Port);
			networkStream = tcpClient.GetStream();

			this.userName = userName;
			this.displayMessageHandler = displayMessageHandler;
			connected = true;

			// A background thread does not keep the process running after the forms close.
			Thread thread = new Thread(new ThreadStart(Listen));
			thread.IsBackground = true;
			thread.Start();

			// The first message is "LOG" followed by the user name.
			SendMessage("LOG" + userName);
		}

		public void Disconnect()
		{
			if(connected)
			{
				connected = false;
				try
				{
					SendMessage("EXT");
				}
				catch(Exception)
				{
					// The server may already have closed the connection.
				}
				tcpClient.Close();
			}
		}

		public void Role(int numberOfDice, int typeOfDice, int modifier)
		{
			DiceRoler diceRoler = new DiceRoler();
			// The roll is made here and sent as text, for example "ROL2d6+1 (3, 4) = 8".
			SendMessage("ROL" + diceRoler.RoleString(numberOfDice, typeOfDice, modifier));
		}

		public void SendBattleFieldFigure(string csvString)
		{
			SendMessage("BFC" + csvString);
		}

		public void SendBattleFieldBackground(string csvString)
		{
			SendMessage("BFB" + csvString);
		}

		public string UserName
		{
			get
			{
				return userName;
			}
		}

		private void SendMessage(string message)
		{
			byte[] bytes = Protocol.DefaultEncoding.GetBytes(Protocol.appendEndCharactor(message));
			// The lock keeps one message's bytes together when several threads send.
			lock(networkStream)
			{
				networkStream.Write(bytes, 0, bytes.Length);
				networkStream.Flush();
			}
		}

		private void Listen()
		{
			MessageBuffer messageBuffer = new MessageBuffer();
			// One decoder for the whole stream keeps a multibyte character split across two reads.
			Decoder decoder = Protocol.DefaultEncoding.GetDecoder();
			byte[] readBuffer = new byte[tcpClient.ReceiveBufferSize];
			// Sized with GetMaxCharCount so the characters of one full read always fit.
			char[] charBuffer = new char[Protocol.DefaultEncoding.GetMaxCharCount(readBuffer.Length)];

			try
			{
				// "EXT" means the server is stopping, and a read of no bytes that it closed the
				// connection.
				string command = string.Empty;
				int numberOfBytesRead;
				while(command != "EXT" && (numberOfBytesRead = networkStream.Read(readBuffer, 0, readBuffer.Length)) > 0)
				{
					int numberOfChars = decoder.GetChars(readBuffer, 0, numberOfBytesRead, charBuffer, 0);
					messageBuffer.write(new string(charBuffer, 0, numberOfChars));

					// Drains every complete command; an empty string means none is left, and "EXT"
					// ends both loops.
					for(command = messageBuffer.read(); command.Length != 0 && command != "EXT"; command = messageBuffer.read())
					{
						Dispatch(command);
					}
				}
			}
			catch(Exception)
			{
				// The socket was closed, by Disconnect or by the server.
			}

			// Disconnect clears the flag before closing, so a stop it caused skips this and no
			// close event is raised.
			if(connected)
			{
				connected = false;
				tcpClient.Close();
				Dispatch("EXT");
			}
		}

		private void Dispatch(string command)
		{
			if(synchronizingObject != null)
			{
				// BeginInvoke does not wait, so the receive thread goes on reading while the
				// handler runs.
				synchronizingObject.BeginInvoke(new RemoteCallDelegate(RemoteCall), new object[] {command});
			}
			else
			{
				RemoteCall(command);
			}
		}

		private void RemoteCall(string command)
		{
			// The first three characters pick the handler and the rest is its parameter, so a
			// command must be at least three characters long.
			string method = command.Substring(0,3);
			string parameter = command.Substring(3);

			// Codes not listed here fall through and are ignored.
			switch(method)
			{
				case "MSG":
					displayMessageHandler(this, new DisplayMessageEventArgs(parameter));
					break;
				case "BFC":	// figures
					if(updateFigureEvent != null)
					{
						updateFigureEvent(this, new DisplayBattleFieldEventArgs(parameter));
					}
					break;
				case "BFB":	// backgrounds
					if(updateBackgroundEvent != null)
					{
						updateBackgroundEvent(this, new DisplayBattleFieldEventArgs(parameter));
					}
					break;
				case "EXT":	// the connection is closed
					if(clientSocketCloseEvent != null)
					{
						clientSocketCloseEvent(this, new ClientSocketCloseEventArgs());
					}
					break;
			}
		}
	}
}
