/*
 * Sends a UDP status query to a game server and gathers the reply, which may come split over
 * several datagrams, into one string. getCurrentServerDatas resolves the address, through getIP
 * when it is not a literal address. It then builds a query by game type; for one type it first
 * asks the server for a number that must go into the real query. Datagrams are read with a
 * half-second timeout until their packet numbers show the reply is complete, and the pieces are
 * joined in packet order. Socket errors, timeouts and unresolvable names give null, and the socket
 * is closed before each return.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;


namespace BFToolBox
{	
    public class QuerySocket
    {
		
        //This return value of server information query
		//CurrGameServer: lookfor server IP,QueryPort and server game type
		//returns: queried datas from server
        public string getCurrentServerDatas(GameServer CurrGameServer)
        {
            string Query = "";
            string ServerIP = CurrGameServer.ServerIP;
			// using local serevr when ip address is empty
            if (ServerIP == "") { ServerIP = "127.0.0.1"; };
            int ServerQueryPort = CurrGameServer.ServerQueryPort;
            // The two game-type branches set this timeout on their socket, so a silent server
            // makes ReceiveFrom throw a SocketException after 500 ms, which ends in null from the
            // final catch.
            int SocketTimeout = 500; //500ms
			// data for UDP query
            string PacketDataBlock = ""; //long query packet00
            string PacketDataBlock01 = "";
            string PacketDataBlock02 = "";
            string PacketDataTemp = "";
            bool allPacketsReceived = false;

            IPAddress mAddress;
            IPEndPoint ipendpoint;
            // Both game-type branches close this socket and open a fresh one that has the receive
            // timeout set.
            Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            int ReceiveStart = 0;
            string MyIP;
			// try to get ipaddress from ServerIP 
            try
            {
                // Parse throws on a host name, so the catch resolves the name through getIP, which
                // hands back the name itself when it cannot resolve it.
                mAddress = IPAddress.Parse(ServerIP);
            }
            catch (Exception e)
            {
                MyIP = getIP(ServerIP);
                // A name that gives no address is answered as an unreachable server is.
                if (!IPAddress.TryParse(MyIP, out mAddress)) { mSocket.Close(); return null; }
            }

            // EPServer starts as the server endpoint, and each ReceiveFrom overwrites it with the
            // sender of that datagram.
            ipendpoint = new IPEndPoint(mAddress, ServerQueryPort);
            EndPoint EPServer = ipendpoint;

            if (CurrGameServer.GameType == GameServer.ServerGametype.bf2)
            {
                Query = "þý" + (char)0 + "BF2Qÿÿÿ" + (char)1;
                ServerIP = CurrGameServer.ServerIP;
                ServerQueryPort = CurrGameServer.ServerQueryPort;
                mSocket.Close();
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, SocketTimeout);
                ReceiveStart = 0;
                // Encoding.Default turns the query characters into bytes, so characters above 127
                // are sent as that encoding maps them.
                Byte[] SendBytes = System.Text.Encoding.Default.GetBytes(Query);
                mSocket.SendTo(SendBytes, ipendpoint);
                PacketDataBlock = "";
                PacketDataBlock01 = "";
                PacketDataBlock02 = "";
                PacketDataTemp = "";

            }
            else if (CurrGameServer.GameType == GameServer.ServerGametype.bf2142)
            {
                try
                {
                    // This first query asks the server for a number that has to be echoed back
                    // inside the status query built below.
                    Query = "þý" + '\t' + "{" + "V{•" + (char)6;
                    Byte[] m_Recive = new Byte[50];
                    Byte[] m_SendBytes = System.Text.Encoding.Default.GetBytes(Query);
                    EPServer = ipendpoint;
                    ReceiveStart = 0;
                    mSocket.Close();
                    mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, SocketTimeout);
                    mSocket.SendTo(m_SendBytes, ipendpoint);
                    mSocket.ReceiveFrom(m_Recive, ReceiveStart, m_Recive.Length - ReceiveStart, SocketFlags.None, ref EPServer);
                    string connstr = System.Text.Encoding.Default.GetString(m_Recive);
                    // The number is the text after the first five bytes, up to the first zero
                    // byte. The 50-byte buffer starts zeroed, so a shorter reply always has one;
                    // for example "12345" followed by a zero parses to 12345. A failed parse
                    // throws and is caught below as null.
                    connstr = connstr.Substring(5);
                    connstr = connstr.Substring(0, connstr.IndexOf((char)0));
                    int connnum = Convert.ToInt32(connstr);
                    // The number becomes eight hex digits that fill bytes 7 to 10, high byte
                    // first: 12345 gives "3039", padded to "00003039", so the bytes are 0x00,
                    // 0x00, 0x30, 0x39. A negative number already yields eight digits.
                    connstr = connnum.ToString("X").ToUpper();
                    while (connstr.Length < 8) { connstr = "0" + connstr; }
                    Byte[] SendBytes1 = new Byte[15];
                    SendBytes1[0] = 0xfe;
                    SendBytes1[1] = 0xfd;
                    SendBytes1[2] = 0x00;  //BF2142
                    SendBytes1[3] = 0;
                    SendBytes1[4] = 0;
                    // This loop zeroes bytes 5 to 8, but bytes 7 and 8 are overwritten next, so
                    // only bytes 5 and 6 keep their zero from it.
                    for (int i = 0; i < 4; i++)
                    {
                        SendBytes1[5 + i] = 0;
                    }
                    SendBytes1[7] = (byte)Convert.ToInt32((connstr.Substring(0, 2)), 16);
                    SendBytes1[8] = (byte)Convert.ToInt32((connstr.Substring(2, 2)), 16);
                    SendBytes1[9] = (byte)Convert.ToInt32((connstr.Substring(4, 2)), 16);
                    SendBytes1[10] = (byte)Convert.ToInt32((connstr.Substring(6, 2)), 16);
                    SendBytes1[11] = 0xff;
                    SendBytes1[12] = 0xff;
                    SendBytes1[13] = 0xff;
                    SendBytes1[14] = 01;
                    // This send gets no reply of its own here; the answer is collected by the
                    // shared receive loop below.
                    mSocket.SendTo(SendBytes1, ipendpoint);
                    PacketDataBlock = "";
                    PacketDataBlock01 = "";
                    PacketDataBlock02 = "";
                    PacketDataTemp = "";
                    allPacketsReceived = false;

                }
                catch (Exception e)
                {
                    mSocket.Close();
                    return null;
                }

            }
            try
            {
                while (!allPacketsReceived)
                {
                    // A fresh 1400-byte buffer is used for each datagram. The whole buffer is
                    // decoded, so the stored text also carries the trailing zero characters of the
                    // unused part.
                    Byte[] ReceiveBytes = new Byte[1400];
                    mSocket.ReceiveFrom(ReceiveBytes, ReceiveStart, ReceiveBytes.Length - ReceiveStart, SocketFlags.None, ref EPServer);
                    PacketDataTemp = System.Text.Encoding.Default.GetString(ReceiveBytes);
                    // The packet number is the single character nine places after "splitnum", one
                    // place past the end of that word. It is read as ISO-8859-1, where each byte is
                    // the character of its value, as the cases below expect.
                    string packetText = Encoding.GetEncoding("ISO-8859-1").GetString(ReceiveBytes);
                    // If "splitnum" is missing, IndexOf gives -1 and the character at index 8 is
                    // read instead.
                    string packetnum = packetText.Substring(packetText.IndexOf("splitnum") + 9, 1);
                    // 0x80 is a reply that fits in one packet. 0x81 and 0x82 end the loop once
                    // earlier text is stored, and 0x00 and 0x01 wait for later blocks. For
                    // example, if 0x81 arrives before 0x00, it is stored while PacketDataBlock is
                    // still empty, so the loop goes on; 0x00 then finds block 01 filled and ends
                    // it.
                    switch (Convert.ToChar(packetnum))
                    {
                        case '\x00':
                            PacketDataBlock = PacketDataTemp;
                            // Packet 0 ends the loop as soon as either later block holds text.
                            allPacketsReceived = (PacketDataBlock01 + PacketDataBlock02 != "");
                            break;
                        case '\x01':
                            PacketDataBlock01 = PacketDataTemp;
                            // Packet 1 comes only in a reply of three, so packet 0 and the last
                            // one are both needed.
                            allPacketsReceived = (PacketDataBlock != "" && PacketDataBlock02 != "");
                            break;
                        case '\x80':
                            PacketDataBlock = PacketDataTemp;
                            allPacketsReceived = true;
                            break;
                        case '\x81':
                            PacketDataBlock01 = PacketDataTemp;
                            allPacketsReceived = (PacketDataBlock != "");
                            break;
                        case '\x82':
                            PacketDataBlock02 = PacketDataTemp;
                            allPacketsReceived = (PacketDataBlock + PacketDataBlock01 != "");
                            break;
                        // Any other packet number is taken as a complete reply in one packet.
                        default:
                            PacketDataBlock = PacketDataTemp;
                            allPacketsReceived = true;
                            break;
                    }
                }
                PacketDataTemp = "";
                mSocket.Close();
                //all packets have received?
                return PacketDataBlock + PacketDataBlock01 + PacketDataBlock02;
            }
            catch (SocketException s)
            {
                mSocket.Close();
                int errorcode = s.ErrorCode;
                switch (errorcode)
                {
                    // A connection reset is reported when nothing listens on the query port;
                    // every socket error gives null.
                    case (int)SocketError.ConnectionReset:
                        return null;
                    default:
                        return null;
                }
            }
        }
		// getip from hostname
		//hose host hostname
		// return ip from hostname 
        private string getIP(string Host)
        {
            try
            {
                // The name is resolved by pinging it with a 500 ms timeout; a successful reply
                // gives the address that was reached.
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
                // Use the default Ttl value which is 128,
                // but change the fragmentation behavior.
                options.DontFragment = true;

                // Create a buffer of 32 bytes of data to be transmitted.
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                System.Net.NetworkInformation.PingReply reply = ping.Send(Host, 500, buffer, options);

                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    return reply.Address.ToString();
                }
            }
            catch (Exception er)
            {
            }
            // This is reached when the ping fails or throws. Handing back the unchanged name makes
            // the caller's TryParse fail, so the query returns null.
            return Host;
        } 
    }
}
