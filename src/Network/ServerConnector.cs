/*
 * Runs the TCP game server: a background thread polls the listener, wraps each accepted connection
 * in a ServerConnectorClient, lists it and starts its own read thread. Client threads call back
 * into BroadCast, DisplayMessage and NotifyCloseClient, so the shared list is guarded by its
 * SyncRoot. Stop is final, since it nulls the listener, so a new instance is needed to serve
 * again.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

using WsLib.Forms;
using OnlineRpg.Handler;

namespace OnlineRpg.Network
{
	/// <summary>
	/// ServerConnector の概要の説明です。
	/// </summary>
	public sealed class ServerConnector
	{
		private TcpListener server;
		private Thread serverConnectorThread;

		private bool listening;

		private IPAddress localAddress;

		/// <summary>
		/// Exported
		/// </summary>
		public ServerData serverData;

		/// <summary>
		/// Holds ServerConnectorClient objects; the accept thread adds and client threads remove,
		/// so every use locks SyncRoot.
		/// </summary>
		private ArrayList clients;

		public event DisplayMessageHandler displayMessageHandler;

		public ServerConnector()
		{
			try
			{

				IPHostEntry local = Dns.GetHostEntry(Dns.GetHostName());
				// The first resolved host address only appears in the start message; the listener
				// binds all interfaces.
				localAddress = local.AddressList[0];

				server = new TcpListener(IPAddress.Any,Protocol.Port);
				serverConnectorThread = new Thread(new ThreadStart(Listen));
			}
			catch(Exception ex)
			{
				ExceptionBox.Show(ex);
			}

			clients = new ArrayList();

			serverData = new ServerData();
		}

		public void Stop()
		{
			// Clients get "EXT" while still listed, are then closed and dropped, and the accept
			// loop is ended and joined before the listener stops.
			DisplayMessage("Stopping Server...");
			BroadCast("EXT");
			ClearSockets();

			listening = false;

			if(serverConnectorThread.IsAlive)
			{
				serverConnectorThread.Join();
			}
			
			server.Stop();
			server = null;

			DisplayMessage("Server Stopped.");
		}

		public void StartListening()
		{
			// A second call while listening does nothing.
			if(!listening)
			{
				server.Start();
				listening = true;
				serverConnectorThread.Start();

				DisplayMessage("OnlineRPG Server Started at " + localAddress.ToString());
			}
		}

		private void Listen()
		{
			// Polls Pending every ThreadLoopDelay ms instead of blocking in AcceptTcpClient, so
			// clearing listening lets this loop end and Join in Stop return.
			while(listening)
			{
				if(server != null && server.Pending())
				{
					TcpClient client = server.AcceptTcpClient();
					RegisterSocket(client);
				}

				Thread.Sleep(Protocol.ThreadLoopDelay);
			}
		}

		private void RegisterSocket(TcpClient tcpClient)
		{
			if(tcpClient != null)
			{
				try
				{
					ServerConnectorClient serverConnectorClient = new ServerConnectorClient(this,tcpClient);
				
					// Listed before StartListening, so the client already receives broadcasts, its
					// own login included, when its thread handles its first command.
					lock(clients.SyncRoot)
					{
						try
						{
							clients.Add(serverConnectorClient);
						}
						catch(Exception ex)
						{
							ExceptionBox.Show(ex);
						}
					}
					serverConnectorClient.StartListening();
				}
				catch(Exception ex)
				{
					ExceptionBox.Show(ex);
				}

			}
		}

		private void ClearSockets()
		{
			lock(clients.SyncRoot)
			{
				foreach(ServerConnectorClient client in clients)
				{
					try
					{
						if(client != null)
						{
							client.StopListening();
						}
					}
					catch(Exception ex)
					{
						ExceptionBox.Show(ex);
					}
				}
			
				clients.Clear();
			}
		}

		public void BroadCast(string message)
		{
			BroadCastExcludingClientOf(message,null);
		}

		public void BroadCastExcludingClientOf(string message,ServerConnectorClient exclusiveClient)
		{
			lock(clients.SyncRoot)
			{
				// Failed clients are removed after the loop, because changing an ArrayList during
				// foreach breaks the enumerator; RemoveClient re-enters the same lock, which
				// Monitor allows on one thread. Unlike NotifyCloseClient, no logout message is
				// broadcast for them.
				ArrayList closedClients = new ArrayList();
				
				foreach(ServerConnectorClient client in clients)
				{
					try
					{
						if(client != null && !(client == exclusiveClient))
						{
							client.SendMessage(message);
						}
					}
					catch(Exception ex)
					{
						DisplayMessage("Logout: " + client.Name + " \r\nBecause " + ex.Message);
						client.StopListening();
						closedClients.Add(client);
					}
				}
				
				foreach(ServerConnectorClient client in closedClients)
				{
					RemoveClient(client);
				}
			}
		}

		private readonly Object displayMessageLock = new Object();

		public void DisplayMessage(string message)
		{
			if(displayMessageHandler != null)
			{
				// Called from the accept thread and every client thread; the lock serializes
				// handler calls, and handler exceptions go to ExceptionBox instead of the caller.
				lock(displayMessageLock)
				{
					try
					{
						displayMessageHandler(this,new DisplayMessageEventArgs("[Server] " + message));
					}
					catch(Exception ex)
					{
						ExceptionBox.Show(ex);
					}
				}
			}
		}

		public string[] GetUserList()
		{
			ArrayList names = new ArrayList();
			lock(clients.SyncRoot)
			{
				try
				{
					foreach(ServerConnectorClient client in clients)
					{
						names.Add(client.Name);
					}
				}
				catch(Exception ex)
				{
					ExceptionBox.Show(ex);
				}
			}
			
			return (string[])names.ToArray(typeof(string));
		}

		public void NotifyCloseClient(ServerConnectorClient client)
		{
			DisplayMessage("Logout: " + client.Name);
			// Runs on the closing client's thread; removing it first means the logout broadcast
			// reaches only the others.
			RemoveClient(client);
			BroadCast("MSGLogout: " + client.Name);
		}

		private void RemoveClient(ServerConnectorClient client)
		{
			lock(clients.SyncRoot)
			{
				try
				{
					clients.Remove(client);
				}
				catch(Exception ex)
				{
					ExceptionBox.Show(ex);
				}
			}
		}
	}
}
