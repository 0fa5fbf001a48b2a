using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace POS.Tests
{
    /// <summary>
    /// Finds the controls a user sees on a page and works them as a user would. Call on the app's main thread
    /// (AppHost.Run).
    /// </summary>
    public static class Ui
    {
        public static IEnumerable<Element> Descendants(this Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (var grandChild in child.Descendants())
                    yield return grandChild;
            }
        }

        public static T Find<T>(this Element root, Func<T, bool> match = null) where T : Element =>
            root.Descendants().OfType<T>().FirstOrDefault(e => match == null || match(e))
            ?? throw new InvalidOperationException($"No {typeof(T).Name} found on {root.GetType().Name}.");

        public static Button Button(this Element root, string text) => root.Find<Button>(b => b.Text == text);

        public static Entry Entry(this Element root, string placeholder) => root.Find<Entry>(e => e.Placeholder == placeholder);

        /// <summary>Types the text into the entry.</summary>
        public static void Type(this Entry entry, string text) => entry.Text = text;

        /// <summary>Presses the button: its Clicked handlers and its command with the parameter the page gives.</summary>
        public static void Press(this Button button) => ((IButtonController)button).SendClicked();

        /// <summary>The view a user taps for an action: its tap gesture or touch effect has the action as parameter.</summary>
        public static View Tappable(this Element root, object parameter) => root.Find<View>(v =>
            Equals(TouchEffect.GetCommandParameter(v), parameter) ||
            v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => Equals(t.CommandParameter, parameter)));

        /// <summary>Moves the focus into the view and out again, as a user leaving an entry does (Focused, Unfocused).</summary>
        public static void Leave(this VisualElement view)
        {
            ((IVisualElementController)view).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            ((IVisualElementController)view).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        /// <summary>Taps the view: its tap gestures (Tapped and command) and its touch-effect command.</summary>
        public static void Tap(this View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(view);
            TouchEffect.GetCommand(view)?.Execute(TouchEffect.GetCommandParameter(view));
        }
    }
}
