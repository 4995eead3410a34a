using System;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

[Serializable]
public class NetF : MonoBehaviour
{
	[NonSerialized]
	public static string gNetTag = string.Empty;

	[NonSerialized]
	public static string gNetReply = string.Empty;

	private static Task<string> lNetTask;

	/// <summary>
	/// Sends lData to lIP:lPort on a background task and returns at once. The reply, read up to
	/// PubF.gInd, is handed to its Result_ method on the main thread by DataProcF.Draw_ConnectBar;
	/// no connection or no full answer within lWaitTime seconds gives the "C" status.
	/// </summary>
	public static void NetConnect(string lIP, int lPort, string lData, int lWaitTime)
	{
		string lSep = "" + PubF.gSep;
		int lPos = lData.IndexOf(lSep, StringComparison.Ordinal);
		gNetTag = (lPos >= 0) ? lData.Substring(0, lPos) : lData;
		gNetReply = string.Empty;
		lNetTask = Task.Run(() => NetSend(lIP, lPort, lData, lWaitTime));
	}

	/// <summary>
	/// True once the pending request has its reply (or its time-out) in gNetReply.
	/// </summary>
	public static bool NetFinished()
	{
		if (lNetTask == null || !lNetTask.IsCompleted) return false;
		gNetReply = lNetTask.Result;
		lNetTask = null;
		return true;
	}

	private static string NetSend(string lIP, int lPort, string lData, int lWaitTime)
	{
		string lTimeOut = "C" + PubF.gSep;
		string lInd = "" + PubF.gInd;
		DateTime lEnd = DateTime.Now.AddSeconds(lWaitTime);
		try
		{
			using (TcpClient lClient = new TcpClient())
			{
				Task lConnect = lClient.ConnectAsync(lIP, lPort);
				if (!lConnect.Wait(TimeSpan.FromSeconds(lWaitTime)) || !lClient.Connected) return lTimeOut;
				NetworkStream lStream = lClient.GetStream();
				byte[] lSend = Encoding.UTF8.GetBytes(lData);
				lStream.Write(lSend, 0, lSend.Length);
				lStream.Flush();

				byte[] lBuf = new byte[4096];
				System.IO.MemoryStream lRecv = new System.IO.MemoryStream();
				while (true)
				{
					int lWait = (int)(lEnd - DateTime.Now).TotalMilliseconds;
					if (lWait <= 0) return lTimeOut;
					Task<int> lRead = lStream.ReadAsync(lBuf, 0, lBuf.Length);
					if (!lRead.Wait(lWait)) return lTimeOut;
					if (lRead.Result <= 0) return lTimeOut;
					lRecv.Write(lBuf, 0, lRead.Result);
					string lReply = Encoding.UTF8.GetString(lRecv.ToArray());
					int lPos = lReply.IndexOf(lInd, StringComparison.Ordinal);
					if (lPos >= 0) return lReply.Substring(0, lPos);
				}
			}
		}
		catch (Exception)
		{
			return lTimeOut;
		}
	}
}
