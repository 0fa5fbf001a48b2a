/*
 * While attached, it handles the Entry's TextChanged and drops the handler on detach. When a
 * change makes the text too long, setting the shorter text raises TextChanged once more, and that
 * second call finds nothing to cut.
 */
using Xamarin.Forms;

namespace POSCrossApp.Behaviors
{
    /// <summary>
    /// Cuts the entry's text back to MaxLength characters as it is typed.
    /// </summary>
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        /// <summary>
        /// If left at 0, any non-null text is cut to empty.
        /// </summary>
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry.Text != null && entry.Text.Length > MaxLength)
                entry.Text = entry.Text.Substring(0, MaxLength);
        }
    }
}
