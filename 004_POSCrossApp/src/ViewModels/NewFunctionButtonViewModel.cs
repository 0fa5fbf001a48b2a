using POSCrossApp.Enums;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// A function button to add, as the add-button page sends it and the server takes it.
    /// </summary>
    public class NewFunctionButtonViewModel
    {
        public string CategoryId { get; set; }
        public FunctionButtonActionType Type { get; set; }
        public string PartitionKey { get; set; }
        public string Text { get; set; }
        public string SecondaryText { get; set; }
        public string Image { get; set; }
        public string Icon { get; set; }
        public string IconColor { get; set; }
        public string BackgroundColor { get; set; }
        public decimal? BadgeText { get; set; }
        public int Order { get; set; }
        public string Parameter { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Names the function button to remove and its category.
    /// </summary>
    public class FunctionButtonDeleteViewModel
    {
        public string Id { get; set; }
        public string CategoryId { get; set; }
    }
}
