// Stands in for Indy.Sockets: the work events and the connection intercept that FtpNav hands on
// to MainWindow.
namespace Indy.Sockets
{
	public enum TWorkMode { wmRead, wmWrite }

	public delegate void TWorkBeginEvent(object ASender, TWorkMode AWorkMode, long AWorkCountMax);
	public delegate void TWorkEvent(object ASender, TWorkMode AWorkMode, long AWorkCount);
	public delegate void TWorkEndEvent(object ASender, TWorkMode AWorkMode);
	public delegate void TIdInterceptStreamEvent(ConnectionIntercept ASender, ref byte[] ABuffer);

	/// <summary>
	/// Sees every buffer that a transfer reads (OnReceive) or writes (OnSend).
	/// </summary>
	public class ConnectionIntercept
	{
		public event TIdInterceptStreamEvent OnReceive;
		public event TIdInterceptStreamEvent OnSend;

		public void Receive(ref byte[] ABuffer)
		{
			if (OnReceive != null) OnReceive(this, ref ABuffer);
		}

		public void Send(ref byte[] ABuffer)
		{
			if (OnSend != null) OnSend(this, ref ABuffer);
		}
	}
}
