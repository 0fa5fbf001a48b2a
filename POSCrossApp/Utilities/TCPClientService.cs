using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using Xamarin.Forms;
using POSCrossApp;

namespace POSCrossApp.Utilities
{
    //Source: https://docs.microsoft.com/en-us/dotnet/api/system.net.sockets.tcplistener?view=net-5.0#examples
    public static class TCPClientService
    {
        /// <summary>
        /// This is one static connection for the whole app. Calling StartClient again replaces it
        /// without closing the previous one.
        /// </summary>
        public static TcpClient client { get; set; }

        public static Stream stream { get; set; }

        // This function helps client to contact to the server. Server name and port are required for it.
        public static bool StartClient(string server, string Port)
        {
            try
            {
                client = new TcpClient();
                // The connection attempt waits at most one second. On a timeout the client is left
                // unconnected and the method returns false.
                if (!client.BeginConnect(server, Int32.Parse(Port), null, null).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1)))
                {
                    Console.WriteLine("Timeout, Failed to connect.");
                    return false;
                }

                // Translate the passed message into ASCII and store it as a Byte array.
                string message = "Connection from " + GlobalVariables.Instance.RegisterName + ".";
                // ASCII encoding turns any character outside ASCII into '?', so the register name
                // can arrive changed.
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                // Get a client stream for reading and writing.
                stream = client.GetStream();

                // Send the message to the connected TcpServer. 
                stream.Write(data, 0, data.Length);

                Console.WriteLine("Sent: {0}", message);
            }
            catch (Exception e)
            {
                // Any failure, including a Port value that is not a number, is reported only as
                // false.
                return false;
            }
            return true;
        }
        /// <summary>
        /// The message is sent only while the link is connected. Otherwise, or on a write error, it
        /// is dropped without any notice.
        /// </summary>
        public static void SendMessage(string message)
        {
            try
            {
                if (IsConnected)
                {
                    // Translate the passed message into ASCII and store it as a Byte array.
                    Byte[] data2 = System.Text.Encoding.ASCII.GetBytes(message);
                    // Send the message to the connected TcpServer. 
                    stream.Write(data2, 0, data2.Length);
                }

            }
            catch (Exception e)
            {

            }


        }

        public static void CloseServer()
        {
            try
            {

                if (IsConnected)
                {
                    // Before closing, the "<EOF>" marker tells the server that the session is
                    // over.
                    string message = "<EOF>";
                // Translate the passed message into ASCII and store it as a Byte array.
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                    // Send the message to the connected TcpServer. 
                    stream.Write(data, 0, data.Length);

                    // Close everything.
                    stream.Close();
                    client.Close();
                }

                else
                {
                    // When the link is no longer connected, it is closed without the marker. If
                    // stream is null this throws, and the catch swallows it, so client is not
                    // closed.
                    stream.Close();
                    client.Close();
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Socket.Connected only reflects the last operation, so a poll is used to detect a peer
        /// that has already closed.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                try
                {
                    if (client != null && client.Client != null && client.Client.Connected)
                    {
                        /* pear to the documentation on Poll:
                         * When passing SelectMode.SelectRead as a parameter to the Poll method it will return 
                         * -either- true if Socket.Listen(Int32) has been called and a connection is pending;
                         * -or- true if data is available for reading; 
                         * -or- true if the connection has been closed, reset, or terminated; 
                         * otherwise, returns false
                         */

                        // Detect if client disconnected
                        if (client.Client.Poll(0, SelectMode.SelectRead))
                        {
                            byte[] buff = new byte[1];
                            // After a readable poll, a zero-byte peek means the peer closed the
                            // connection in an orderly way. Peek leaves any pending data unread.
                            if (client.Client.Receive(buff, SocketFlags.Peek) == 0)
                            {
                                // Client disconnected
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }

                        // A poll that reports nothing readable means the connection is idle but
                        // still open.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }


    }
}
