/*
 * Starts the host, prints the back-end address and the page shown, then prints the page again
 * after each input line until input ends.
 */
using System;

namespace Host
{
    static class Program
    {
        static void Main(string[] args)
        {
            using var host = AppHost.Start();
            Console.WriteLine("Back-end stand-in: " + host.Server.ApiAddress);
            Console.WriteLine("Page shown: " + host.Describe());
            // Runs until standard input closes.
            while (Console.ReadLine() != null)
            {
                Console.WriteLine("Page shown: " + host.Describe());
            }
        }
    }
}
