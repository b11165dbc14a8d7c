/*
 * Keeps one WebSocket connection, wraps outgoing messages in an eight-byte header, and dispatches
 * incoming frames on the 32-bit type word at offset 8. DATA frames copy one client's 41 bytes into
 * mirandamain.remotekeystats. SENDSTOLOG frames are appended, with the timestamp at offset 12, to
 * two static lists that other code reads in step. Replies to the session requests clear the
 * "opening" flags set when the request was sent and set the "opened" flags. The close replies then
 * shut the socket. connect must run before close, sendtrame or any session method, because those
 * use the socket it creates.
 */
using System.Collections.Generic;
using UnityEngine;
using NativeWebSocket ;

public class remote : MonoBehaviour
{
    const uint OPENSESSION = 0x11223344;
    const uint CLOSESESSION = 0x11223366;
    public const uint SENDSTOLOG = 0x11224455;
    public const uint DATA = 0x22224455;
    public const uint PING = 0x55554444;
    const uint OPENCLIENTSESSION = 0x99223344;
    const uint CLOSECLIENTSESSION = 0x99223345;

    WebSocket websocket;
    /// <summary>
    /// Static and shared by every instance. Each index in this list matches the same index in
    /// receivepackettimestamps.
    /// </summary>
    public static List<byte[]> receivepackets = new List<byte[]> ();
    public static List<int>  receivepackettimestamps = new List<int>();
    static int lastTS = 0;
    public static int lastTSdelta = 0;
    public bool connected = false;
    public bool connecting = false;
    public uint wssessionid = 0;
    public bool sessionopened = false;
    public bool sessionopening = false;
    public bool clientsessionopened = false;
    public bool clientsessionopening = false;
    uint wslastintramenum = 0;
    int wstramenum = 0;
    int sentcount = 0 ;
    public int lastdatatick = 0;
    public int datarefreshaverage = 0 ;
    public bool notfirstdatarefresh = false;

    static int pingaverage = 0 ;
    int waitingfor = 0 ;

    /// <summary>
    /// Resets frame counters and the packet queues, registers the handlers and starts the
    /// connection. It returns 0 in every case, so failure is seen only through connecting,
    /// connected and the log. The lists are replaced rather than cleared, so code still holding the
    /// old lists keeps their contents.
    /// </summary>
    public int connect (string server)
    {
        wslastintramenum = 0;
        lastTS = 0;
        lastTSdelta = 0;
        receivepackets = new List<byte[]> () ;
        receivepackettimestamps = new List<int>();

        websocket = new WebSocket("ws://" + server);

        websocket.OnOpen += () =>
        {
            connecting=false;
            connected = true;
            Debug.Log("remote: websocket connection opened");
        };

        websocket.OnError += (e) =>
        {
            Debug.Log("remote: websocket error " + e);
            connecting=false;
        };

        websocket.OnClose += (e) =>
        {
            connecting=false;
            receivepackets = new List<byte[]> () ;
            receivepackettimestamps = new List<int>();
            Debug.Log("remote: websocket connection closed");
            connected = false;
            receivepackets = new List<byte[]> () ;
            receivepackettimestamps = new List<int>();
        };

        websocket.OnMessage += (bytes) =>
        {
            // Frames shorter than 12 bytes have no type word and are ignored without a log. Offset
            // 0 holds a length and offset 4 a frame number.
            if (bytes.Length >= 12)
            {
                uint len = System.BitConverter.ToUInt32(bytes, 0);
                uint intramenum = System.BitConverter.ToUInt32(bytes, 4);
                wslastintramenum = intramenum;
                uint trametype = System.BitConverter.ToUInt32(bytes, 8);

                if (trametype == DATA)
                {
                    if (bytes.Length >= 24)
                    {
                        sessionopening=false;
                        int nClient = System.BitConverter.ToInt32(bytes, 16);
                        int lenclientdir = System.BitConverter.ToInt32(bytes, 20);
                        // nClient is one-based: a value of 3 fills row 2. Frames whose count of
                        // bytes at offset 20 is not 41 are ignored.
                        if ((nClient > 0) && (nClient <= mirandamain.gnremote) && (lenclientdir == 41))
                        {
                            for (int i = 0; i < 41; i++)
                                mirandamain.remotekeystats[nClient - 1, i] = bytes[24 + i];
                        }
                    }
                }

                else if (trametype == SENDSTOLOG)
                {
                    // Tracks a smoothed interval between these frames. The first frame after the
                    // flag is clear only records its tick. Later frames seed a zero average with
                    // their gap, then blend in gaps under 50 ms at a weight of 1/100.
                    int intrarefreshdelta = System.Environment.TickCount - lastdatatick ;
                    if (notfirstdatarefresh == false)
                    {
                        notfirstdatarefresh = true ;
                    }
                    else 
                    {
                        if (datarefreshaverage == 0) 
                            datarefreshaverage = intrarefreshdelta ;
                        // Integer division: an average of 20 and a 30 ms gap give (1980 + 30) /
                        // 100 = 20, so small gaps may not move the average.
                        if (intrarefreshdelta < 50)
                            datarefreshaverage = (datarefreshaverage * 99 + intrarefreshdelta) / 100;
                    }
                    lastdatatick = System.Environment.TickCount;

                    // add this byte packet to the queue of packets needing to be read by the main() function
                    if (receivepackets.Count > 500)
                    {
                        // Removing one before each add caps both lists at 501 entries: 501 drops
                        // to 500, then grows back to 501.
                        receivepackets.RemoveAt (0);
                        receivepackettimestamps.RemoveAt(0);
                    }
                    int timestamp = System.BitConverter.ToInt32(bytes, 12);
                    // lastTS is 0 after connect, so the first frame sets no delta. A frame
                    // carrying timestamp 0 also suppresses the next delta.
                    if (lastTS != 0)
                        lastTSdelta = timestamp - lastTS;
                    lastTS = timestamp ;
                    receivepackettimestamps.Add(timestamp);
                    receivepackets.Add(bytes);
                }

                else if (trametype == CLOSESESSION)
                {
                    // Cleared even when the frame is too short to carry a result. The socket is
                    // then closed either way.
                    sessionopened = false;
                    if (bytes.Length >= 16)
                    {
                        sessionopening=false;
                        int res = System.BitConverter.ToInt32(bytes, 12);
                        Debug.Log ("remote: session closed result: " + res);
                    }
                    close();
                }
                else if (trametype == OPENSESSION)
                {
                    if (bytes.Length >= 16)
                    {
                        sessionopening=false;
                        wssessionid = System.BitConverter.ToUInt32(bytes, 12);
                        // uint.MaxValue is the failure marker; any other value is kept as the
                        // session id.
                        if (wssessionid != uint.MaxValue)
                        {
                            sessionopened = true;
                            Debug.Log ("remote: session opened: " + wssessionid);
                        }
                        else
                             Debug.Log ("remote: session opening failed");
                    }
                }
                else if (trametype == OPENCLIENTSESSION)
                {
                    if (bytes.Length >= 16)
                    {
                        clientsessionopening=false;
                        int res = System.BitConverter.ToInt32(bytes, 12);
                        // A result of 0 means success; any other value leaves clientsessionopened
                        // false.
                        if (res == 0)
                        {
                            clientsessionopened = true;
                            Debug.Log ("remote: connected to session");
                        }
                        else
                             Debug.Log ("remote: connection to session failed");
                    }
                }
                else if (trametype == CLOSECLIENTSESSION)
                {
                    if (bytes.Length >= 16)
                    {
                        clientsessionopening=false;
                        int res = System.BitConverter.ToInt32(bytes, 12);
                        if (res == 0)
                        {
                            clientsessionopened = false;
                            Debug.Log ("remote: disconnected from session");
                        }
                        else
                             Debug.Log ("remote: disconnection from session failed");
                    }
                    // The queues are emptied and the socket closed whatever result the reply
                    // carries, even when it is too short to carry one.
                    receivepackets = new List<byte[]> () ;
                    receivepackettimestamps = new List<int>();
                    close ();
                }
                else if (trametype == PING)
                {
                    if (bytes.Length >= 16)
                    {
                        int nowms = System.Environment.TickCount ;
                        int receivedmsticksTS = System.BitConverter.ToInt32(bytes, 12);
                        int delayping = nowms - receivedmsticksTS;

                        // Static running average with weight 1/100 and integer division: an average of 100
                        // and a 200 ms delay gives (9900 + 200) / 100 = 101. The delay is only
                        // meaningful if offset 12 holds a TickCount taken on this machine.
                        pingaverage = (pingaverage * 99 + delayping) / 100;
                        Debug.Log("ping time: " + delayping.ToString()  + " ms, average : " + pingaverage.ToString());
                    }
                }
                else
                    Debug.LogError ("Unknow packet received");
            }
        };
        // Stays true until OnOpen, OnError or OnClose clears it.
        connecting=true;
        websocket.Connect();
        Debug.Log ("remote: websocket connection...");
        return 0 ;
    }

    public void close ()
    {
        Debug.Log ("websocket closing");
        // connected is cleared right away instead of waiting for OnClose. Throws if connect has
        // never run.
        websocket.Close();
        connected = false ;
    }

    public void closesession ()
    {
        // The second four bytes stay zero; only the type word is filled in.
        byte [] bCode = new byte[8] ;
        System.Array.Copy (System.BitConverter.GetBytes(CLOSESESSION), 0, bCode, 0, 4);
        sendtrame (bCode);
        Debug.Log ("remote: websocket closing remote session...");
    }
    /// <summary>
    /// Unparsable strings leave ncli or msession at 0, and that 0 is still sent. The layout is
    /// type, master session, then client.
    /// </summary>
    public void closeclientsession (string scli, string mastersession)
    {
        int ncli = 0, msession = 0;
        int.TryParse(scli, out ncli); // returns true if successful
        int.TryParse(mastersession, out msession); 
        // Cleared before any reply arrives. The CLOSECLIENTSESSION reply clears it again only on
        // result 0.
        clientsessionopened = false;
        byte [] bCode = new byte[12] ;
        System.Array.Copy (System.BitConverter.GetBytes(CLOSECLIENTSESSION), 0, bCode, 0, 4);
        System.Array.Copy (System.BitConverter.GetBytes(msession), 0, bCode, 4, 4);
        System.Array.Copy (System.BitConverter.GetBytes(ncli), 0, bCode, 8, 4);
        sendtrame (bCode);
        clientsessionopening = true;
        Debug.Log ("remote: websocket closing client remote session...");
    }

    /// <summary>
    /// Prefixes b with its own length (header excluded) and a running frame number. An 8-byte
    /// message becomes 16 bytes starting with 8. BitConverter uses the host byte order, as the
    /// receive side does.
    /// </summary>
    public int sendtrame (byte[] b)
    {
        int blen = b.Length;
        byte[] bbuffer = new byte[blen + 8] ;
        System.Array.Copy (System.BitConverter.GetBytes((uint)blen), 0, bbuffer, 0, 4);
        System.Array.Copy (System.BitConverter.GetBytes((uint)wstramenum), 0, bbuffer, 4, 4);
        // Increments once per send and is never reset, including by connect.
        wstramenum = wstramenum + 1;
        System.Array.Copy (b, 0, bbuffer, 8, blen);
        websocket.Send(bbuffer);
        sentcount = sentcount + 1;
        return 0;
    }
    /// <summary>
    /// Message layout is the type word followed by ncli. The OPENSESSION reply sets sessionopened
    /// and wssessionid.
    /// </summary>
    public int opensession (int ncli)
    {
        sessionopened = false;
        byte [] bCode = new byte[8] ;
        System.Array.Copy (System.BitConverter.GetBytes(OPENSESSION), 0, bCode, 0, 4);
        System.Array.Copy (System.BitConverter.GetBytes(ncli), 0, bCode, 4, 4);
        // Set before sending: the reply may arrive on another thread before sendtrame returns.
        sessionopening = true;
        sendtrame (bCode);
        Debug.Log ("remote: websocket opening remote session...");
        return 0;
    }
    public int openclientsession (string scli, string mastersession)
    {
        int ncli = 0, msession = 0;
        // Same parsing and layout as closeclientsession. clientsessionopening stays true until a
        // reply of at least 16 bytes arrives.
        int.TryParse(scli, out ncli); // returns true if successful
        int.TryParse(mastersession, out msession); 
        clientsessionopened = false;
        byte [] bCode = new byte[12] ;


        System.Array.Copy (System.BitConverter.GetBytes(OPENCLIENTSESSION), 0, bCode, 0, 4);
        System.Array.Copy (System.BitConverter.GetBytes(msession), 0, bCode, 4, 4);
        System.Array.Copy (System.BitConverter.GetBytes(ncli), 0, bCode, 8, 4);
        clientsessionopening = true;
        sendtrame (bCode);

        Debug.Log ("remote: websocket opening remote session...");
        return 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
