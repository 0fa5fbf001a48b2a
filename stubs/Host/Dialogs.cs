// Stands in for the platform's alert, action-sheet and prompt dialogs: each one is written to the console, kept in
// a list, and answered at once with the answer set beforehand (as a user would tap it).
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

        /// <summary>The text entered in a prompt; null cancels it.</summary>
        public string PromptAnswer { get; set; }

        /// <summary>The button chosen on an action sheet; null cancels it.</summary>
        public string ActionSheetAnswer { get; set; }

        public Dialogs()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Show("Alert", alert.Title, alert.Message);
                alert.SetResult(alert.Accept != null && AlertAnswer);
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, prompt) =>
            {
                Show("Prompt", prompt.Title, prompt.Message);
                prompt.SetResult(PromptAnswer);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) =>
            {
                Show("Action sheet", sheet.Title, string.Join(", ", sheet.Buttons ?? Enumerable.Empty<string>()));
                sheet.SetResult(ActionSheetAnswer ?? sheet.Cancel);
            });
        }

        void Show(string kind, string title, string message)
        {
            var text = title + ": " + message;
            lock (Shown)
                Shown.Add(text);
            Console.WriteLine(kind + ": " + text);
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
