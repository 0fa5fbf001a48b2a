// Stands in for the platform's alert dialogs: each one is written to the console, kept in a list, and answered at
// once with the answer set beforehand (as a user would tap it).
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public sealed class Dialogs
    {
        /// <summary>Title and message of each dialog shown, in order.</summary>
        public List<string> Shown { get; } = new List<string>();

        /// <summary>An alert with two buttons is answered with accept (true) or cancel (false).</summary>
        public bool AlertAnswer { get; set; } = true;

        public Dialogs()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                var text = alert.Title + ": " + alert.Message;
                lock (Shown)
                    Shown.Add(text);
                Console.WriteLine("Alert: " + text);
                alert.SetResult(alert.Accept != null && AlertAnswer);
            });
        }

        public string Last
        {
            get
            {
                lock (Shown)
                    return Shown.LastOrDefault();
            }
        }
    }
}
