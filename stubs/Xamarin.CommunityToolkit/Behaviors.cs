// Stands in for Xamarin.CommunityToolkit's MaskedBehavior (applies the mask to the text) and CharactersValidationBehavior (its settings only).
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class MaskedBehavior : Behavior<InputView>
    {
        public string Mask { get; set; }

        protected override void OnAttachedTo(InputView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(InputView bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(e.NewTextValue))
                return;
            // The placeholder is fixed as 'X' here, whereas the toolkit's MaskedBehavior reads it
            // from UnMaskedCharacter, which defaults to 'X'.
            var literals = Mask.Replace("X", "");
            var input = e.NewTextValue.Where(c => !literals.Contains(c)).ToArray();
            var text = new StringBuilder();
            var i = 0;
            foreach (var m in Mask)
            {
                if (i >= input.Length)
                    break;
                text.Append(m == 'X' ? input[i++] : m);
            }
            ((InputView)sender).Text = text.ToString();
        }
    }

    public enum CharacterType { Digit }

    public class CharactersValidationBehavior : Behavior<InputView>
    {
        public CharacterType CharacterType { get; set; }

        public int MaximumCharacterCount { get; set; }

        public Style ValidStyle { get; set; }

        public Style InvalidStyle { get; set; }
    }
}
