/*
 * Accumulates received text and splits it into commands at ';'. write appends chunks in arrival
 * order, and read removes and returns one complete command, so a command split across two reads is
 * returned only once its terminator arrives.
 */
using System;

namespace OnlineRpg.Network
{
	/// <summary>
	/// MessageBuffer の概要の説明です。
	/// </summary>
	public class MessageBuffer
	{
		private string messageBuffer = string.Empty;

		public MessageBuffer()
		{
		}

		public void write(string message)
		{
			messageBuffer = messageBuffer + message;
		}

		public string read()
		{
			// Example: "BFC1;RO" returns "BFC1" and keeps "RO"; with no ';' it returns empty and
			// leaves the text untouched.
			int endCharactorIndex = messageBuffer.IndexOf(';');

			if(endCharactorIndex != -1)
			{
				string message = messageBuffer.Substring(0,endCharactorIndex);
				messageBuffer = messageBuffer.Substring(endCharactorIndex + 1,messageBuffer.Length-endCharactorIndex-1);

				return message;
			}
			else
			{
				return string.Empty;
			}
		}

		public int length
		{
			get
			{
				return messageBuffer.Length;
			}
		}

		public bool isEmpty()
		{
			return messageBuffer == string.Empty;
		}

		public override string ToString()
		{
			return messageBuffer;
		}
	}
}
