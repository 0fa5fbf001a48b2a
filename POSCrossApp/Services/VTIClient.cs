/*
 * Sends text to a host over TCP through one background consumer. SendDataOnComPort starts the
 * consumer on first use and adds each message to a shared blocking queue. The consumer takes
 * messages in arrival order, reconnects with the configured host and port when needed, strips "!#
 * " markers, wraps the text on spaces into lines of up to 40 characters and writes each line
 * followed by a newline.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using POSCrossApp.Utilities;

namespace POSCrossApp.Services;

public static class VTIClient
{
    /// <summary>
    /// Set by the consumer itself once it runs; SendDataOnComPort reads it to decide whether to
    /// start the consumer.
    /// </summary>
    static bool isTaskStart = false;
    /// <summary>
    /// Shared by the producers and the consumer; BlockingCollection lets Add be called from any
    /// thread while GetConsumingEnumerable waits for items.
    /// </summary>
    private static BlockingCollection<string> queue = new ();

    public static async Task PortWriteQueHandler()
    {
        await Task.Factory.StartNew(async () =>
        {
            isTaskStart = true;
            if (!TCPClientService.IsConnected)
            {
                TCPClientService.StartClient(GlobalVariables.Instance.VTIHost.IpAddress,
                    GlobalVariables.Instance.VTIHost.Port);
            }

            // Blocks until an item is available and yields items in the order they were added; the
            // loop ends only once the collection is marked complete for adding.
            foreach (var item in queue.GetConsumingEnumerable())
            {
                try
                {
                    // The connection is checked again before every message, so a dropped link is
                    // reopened before sending.
                    if (!TCPClientService.IsConnected)
                    {
                        TCPClientService.StartClient(GlobalVariables.Instance.VTIHost.IpAddress,
                            GlobalVariables.Instance.VTIHost.Port);
                    }

                    // Removes every occurrence of the marker "!# " together with its trailing
                    // space; the marker without that space is left in place.
                    string replacedString = item.Replace("!# ", "");
                    var partLength = 40;
                    // Greedy word wrap starting from one empty line: each word joins the last line
                    // if line, space and word fit in 40 characters, otherwise it starts a new
                    // line, and a word longer than 40 stays whole. Example: a 30-character line
                    // plus a 12-character word gives 43 > 40, so the word begins a new line.
                    var lines = replacedString.Split(' ')
                        .Aggregate(new[] {"" }.ToList(), (a, x) =>
                        {
                            var id = a[^1];
                            if ((id + " " + x).Length > partLength)
                            {
                                a.Add(x);
                            }
                            else
                            {
                                // Trim drops the leading space added when the line was empty.
                                a[^1] = (id + " " + x).Trim();
                            }

                            return a;
                        });

                    foreach (var x in lines)
                    {
                        // Each wrapped line is sent as its own message ending in the platform
                        // newline.
                        TCPClientService.SendMessage(x + Environment.NewLine);
                    }

                    // Pauses 100 ms after each queued message before taking the next one.
                    await Task.Delay(100);
                }
                catch (Exception ex)
                {
                }
            }
        });
    }

    /// <summary>
    /// Entry point for callers: starts the consumer if isTaskStart is still false, then adds the
    /// message to the queue on a thread-pool task, swallowing any exception from Add.
    /// </summary>
    public static async void SendDataOnComPort(string message, string cmd = "")
    {
        if (!isTaskStart)
        {
            await PortWriteQueHandler();
        }

        await Task.Run(() =>
        {
            try
            {
                // Add the work item to the BlockingCollection. 

                queue.Add(message);
            }
            catch (Exception e)
            {
                
            }
        });
    }
}
