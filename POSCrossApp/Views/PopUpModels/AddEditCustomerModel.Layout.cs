/*
 * Builds the customer add/edit form in code, bound to the locator's customer view model: one entry
 * per field with its error list below, Phone read-only while editing, Save sent from the button or
 * State's return key, and a spinner overlaid.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlFilePath("Views/PopUpModels/AddEditCustomerModel.xaml")]
    public partial class AddEditCustomerModel : ContentPage
    {
        /// <summary>
        /// Field paths become, for example, "AddEditCustomer.City.Value" and
        /// "AddEditCustomer.City.Errors".
        /// </summary>
        private const string FormPath = nameof(CustomerViewModel.AddEditCustomer);

        private void InitializeComponent()
        {
            SetBinding(BindingContextProperty, new Binding("CustomerViewModel", source: Application.Current.Resources["Locator"]));
            var form = new StackLayout();

            form.Children.Add(CreateValidatedField(FormPath + ".FirstName", out _));
            form.Children.Add(CreateValidatedField(FormPath + ".LastName", out _));

            form.Children.Add(CreateValidatedField(FormPath + ".Phone", out var phoneEntry));
            phoneEntry.SetBinding(Entry.IsReadOnlyProperty, nameof(CustomerViewModel.IsCustomerEdit));

            form.Children.Add(CreateValidatedField(FormPath + ".Email", out _));
            form.Children.Add(CreateValidatedField(FormPath + ".PostalCode", out _));
            form.Children.Add(CreateValidatedField(FormPath + ".City", out _));

            form.Children.Add(CreateValidatedField(FormPath + ".State", out var stateEntry));
            stateEntry.SetBinding(Entry.ReturnCommandProperty, nameof(CustomerViewModel.ActionCommand));
            stateEntry.ReturnCommandParameter = CustomerPageActions.Save;

            var saveButton = new Button { Text = "Save", CommandParameter = CustomerPageActions.Save };
            saveButton.SetBinding(Button.CommandProperty, nameof(CustomerViewModel.ActionCommand));
            form.Children.Add(saveButton);

            var spinner = new ActivityIndicator();
            spinner.SetBinding(ActivityIndicator.IsRunningProperty, nameof(CustomerViewModel.IsSpinner));

            var layout = new Grid();
            layout.Children.Add(new ScrollView { Content = form });
            layout.Children.Add(spinner);
            Content = layout;
        }

        private static StackLayout CreateValidatedField(string path, out Entry entry)
        {
            var errors = new StackLayout();
            BindableLayout.SetItemTemplate(errors, new DataTemplate(() =>
            {
                var label = new Label();
                // The "." path binds each label to the whole error item.
                label.SetBinding(Label.TextProperty, ".");
                return label;
            }));
            errors.SetBinding(BindableLayout.ItemsSourceProperty, path + ".Errors");

            entry = new Entry();
            entry.SetBinding(Entry.TextProperty, path + ".Value", BindingMode.TwoWay);

            var field = new StackLayout();
            field.Children.Add(entry);
            field.Children.Add(errors);
            return field;
        }
    }
}
