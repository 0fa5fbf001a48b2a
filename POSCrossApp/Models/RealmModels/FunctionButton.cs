/*
 * A Realm object that records one function button, with the same fields as the bindable
 * FunctionBut model but no change notifications of its own.
 */
using POSCrossApp.Enums;

namespace POSCrossApp.Models.RealmModels
{
    public class FunctionButton : Realms.RealmObject
    {
        public string PartitionKey { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// This property stores nothing itself: reads and writes go through ActionTypeKey, so
        /// setting an enum member whose value is 3 stores 3 there.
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

        public decimal? BadgeText { get; set; }

        public string IconColor { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public string BackgroundColor { get; set; }

        public string FunctionCategoryId { get; set; }
    }
}
