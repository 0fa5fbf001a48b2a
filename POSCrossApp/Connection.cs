using System.Net.Sockets;

/// <summary>
/// Provides access to a single Connection instance
/// </summary>
public class Connection
{
    // Container for the singleton Connection instance
    private static Connection _instance;

    // Property providing access to the singleton instance
    public static Connection Instance
    {
        // Created on first access; later calls return this same instance.
        get
        {
            if (_instance == null)
            {
                _instance = new Connection();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Null until a caller assigns it, and shared by every user of Instance.
    /// </summary>
    public TcpClient client { get; set; }

    public Connection()
    {
    }
}
