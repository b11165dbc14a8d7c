// Stands in for the NativeWebSocket asset: a websocket client over System.Net.WebSockets.ClientWebSocket.
// The events fire on a background thread as things happen; every message (text or binary) arrives as bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace NativeWebSocket
{
	public enum WebSocketCloseCode
	{
		NotSet = 0, Normal = 1000, Away = 1001, ProtocolError = 1002, UnsupportedData = 1003, Undefined = 1004,
		NoStatus = 1005, Abnormal = 1006, InvalidData = 1007, PolicyViolation = 1008, TooBig = 1009,
		MandatoryExtension = 1010, ServerError = 1011, TlsHandshakeFailure = 1015
	}

	public enum WebSocketState { Connecting, Open, Closing, Closed }

	public delegate void WebSocketOpenEventHandler();
	public delegate void WebSocketMessageEventHandler(byte[] data);
	public delegate void WebSocketErrorEventHandler(string errorMsg);
	public delegate void WebSocketCloseEventHandler(WebSocketCloseCode closeCode);

	public class WebSocket
	{
		public event WebSocketOpenEventHandler OnOpen;
		public event WebSocketMessageEventHandler OnMessage;
		public event WebSocketErrorEventHandler OnError;
		public event WebSocketCloseEventHandler OnClose;

		Uri uri;
		ClientWebSocket ws = new ClientWebSocket();
		CancellationTokenSource cts = new CancellationTokenSource();
		// pending sends, sent one at a time; null asks to close
		Queue<byte[]> outq = new Queue<byte[]>();
		bool sending;

		public WebSocket(string url)
		{
			uri = new Uri(url);
		}

		public WebSocketState State
		{
			get
			{
				switch (ws.State)
				{
					case System.Net.WebSockets.WebSocketState.Open: return WebSocketState.Open;
					case System.Net.WebSockets.WebSocketState.CloseSent:
					case System.Net.WebSockets.WebSocketState.CloseReceived: return WebSocketState.Closing;
					case System.Net.WebSockets.WebSocketState.None:
					case System.Net.WebSockets.WebSocketState.Connecting: return cts.IsCancellationRequested ? WebSocketState.Closed : WebSocketState.Connecting;
					default: return WebSocketState.Closed;
				}
			}
		}

		// starts connecting in the background and returns at once
		public void Connect()
		{
			// Connect returns at once here, while NativeWebSocket's Connect is an async Task that
			// only completes once its receive loop ends.
			Task.Run(run);
		}

		async Task run()
		{
			try
			{
				await ws.ConnectAsync(uri, cts.Token);
			}
			catch (Exception e)
			{
				if (!cts.IsCancellationRequested)
					fire(() => OnError?.Invoke(e.Message));
				fire(() => OnClose?.Invoke(WebSocketCloseCode.Abnormal));
				return;
			}
			fire(() => OnOpen?.Invoke());
			WebSocketCloseCode code = WebSocketCloseCode.Abnormal;
			try
			{
				byte[] buf = new byte[8192];
				MemoryStream m = new MemoryStream();
				while (true)
				{
					WebSocketReceiveResult r = await ws.ReceiveAsync(new ArraySegment<byte>(buf), cts.Token);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						code = (WebSocketCloseCode)(int)(r.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
						if (ws.State == System.Net.WebSockets.WebSocketState.CloseReceived)
							send(null);
						break;
					}
					m.Write(buf, 0, r.Count);
					if (r.EndOfMessage)
					{
						byte[] data = m.ToArray();
						m.SetLength(0);
						// OnMessage fires at once here; in NativeWebSocket outside WebGL, received
						// messages wait in a queue until DispatchMessageQueue is called.
						fire(() => OnMessage?.Invoke(data));
					}
				}
			}
			catch (Exception e)
			{
				if (!cts.IsCancellationRequested)
					fire(() => OnError?.Invoke(e.Message));
			}
			fire(() => OnClose?.Invoke(code));
		}

		// a handler's exception is logged and does not end the connection
		static void fire(Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}

		// queues a binary message; dropped when the socket is not open
		public void Send(byte[] bytes)
		{
			if (ws.State == System.Net.WebSockets.WebSocketState.Open)
				send(bytes);
		}

		public void Close()
		{
			if (ws.State == System.Net.WebSockets.WebSocketState.Open || ws.State == System.Net.WebSockets.WebSocketState.CloseReceived)
				send(null);
			else if (ws.State == System.Net.WebSockets.WebSocketState.None || ws.State == System.Net.WebSockets.WebSocketState.Connecting)
				cts.Cancel();
		}

		void send(byte[] b)
		{
			lock (outq)
			{
				outq.Enqueue(b);
				if (sending)
					return;
				sending = true;
			}
			Task.Run(pump);
		}

		async Task pump()
		{
			while (true)
			{
				byte[] b;
				lock (outq)
				{
					if (outq.Count == 0)
					{
						sending = false;
						return;
					}
					b = outq.Dequeue();
				}
				try
				{
					if (b != null)
						await ws.SendAsync(new ArraySegment<byte>(b), WebSocketMessageType.Binary, true, cts.Token);
					else
					{
						await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", cts.Token);
						// a peer that never answers the close is cut off
						_ = Task.Delay(2000).ContinueWith(t => cts.Cancel());
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
