// Stands in for Xamarin.CommunityToolkit's Popup: no drawing; NavigationExtensions.ShowPopupAsync lists it and Dismiss completes its Result.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public abstract class BasePopup : VisualElement
    {
        View content;

        public View Content
        {
            get => content;
            set
            {
                content = value;
                if (value != null)
                    value.Parent = this;
            }
        }

        public Color Color { get; set; }

        [TypeConverter(typeof(SizeTypeConverter))]
        public Size Size { get; set; }

        public bool IsLightDismissEnabled { get; set; } = true;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }

        protected internal abstract void LightDismiss();
    }

    public abstract class Popup<T> : BasePopup
    {
        readonly TaskCompletionSource<T> result = new TaskCompletionSource<T>();

        public Task<T> Result => result.Task;

        /// <summary>
        /// No Dismissed event is raised here, unlike the toolkit's popup.
        /// </summary>
        public void Dismiss(T result)
        {
            Extensions.NavigationExtensions.OpenPopups.Remove(this);
            this.result.TrySetResult(result);
        }

        protected internal override void LightDismiss() => Dismiss(default);
    }

    public class Popup : Popup<object>
    {
    }
}
