/*
 * Holds one function button's display and action data as a bindable model. Its fields match
 * FunctionButton one for one, but BadgeText is the only property here that calls OnPropertyChanged
 * when set, so later changes to the other properties are not announced.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Function button model class
    /// </summary>
    public class FunctionBut : BaseModel
    {
        private decimal? _badgeText;

        public string PartitionKey { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// The value is stored in the int ActionTypeKey. An int that matches no enum member still
        /// casts through without error.
        /// </summary>
        public FunctionButtonActionType ActionType
        {
            get => (FunctionButtonActionType)ActionTypeKey;
            set => ActionTypeKey = (int)value;
        }

        public int ActionTypeKey { get; set; }

        public string PrimaryText { get; set; }

        public string SecondaryText { get; set; }

        public string Image { get; set; }

        public string Icon { get; set; }

        public int Order { get; set; }

        public string Parameter { get; set; }

        public decimal? BadgeText
        {
            get => _badgeText;
            set
            {
                _badgeText = value;
                OnPropertyChanged(nameof(BadgeText));
            }
        }

        public string IconColor { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public string BackgroundColor { get; set; }

        public string FunctionCategoryId { get; set; }
    }
}
