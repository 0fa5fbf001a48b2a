using System;
using System.Net.Sockets;
using Xamarin.Forms;

public class ConnectVTI
    {
    private TcpClient client = new TcpClient();

    /// <summary>
    /// This method will connect the Application with the local Server.
    /// </summary>
    public async void Connect()
        {
        // The payment service listens on this same device, port 1100.
        string ipAddress = "localhost";
        Int32 port = Convert.ToInt32("1100");
        try
        {
        await client.ConnectAsync(ipAddress, port);
            // Only a connected client is shared, so after a failure Connection.Instance.client
            // keeps its previous value.
            if (client.Connected)
            {
                Connection.Instance.client = client;
            }
        }
        catch (Exception ex)
        {
        }
    }

}
