/*
 * Represents a function category as a bindable model whose Items list, an ObservableCollection,
 * holds the Realm FunctionButton type rather than FunctionBut.
 */
using System.Collections.ObjectModel;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Function category model class
    /// </summary>
    public class FunctionCat : BaseModel
    {
        /// <summary>
        /// IsLoading is the only property in this class that calls OnPropertyChanged when set; the
        /// others are plain auto-properties.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Get or set value indicates this category item is now loading list
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        public string PartitionKey { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// The value is kept in the int Key, so TextResourceKey and Key always hold the same value,
        /// while Text is stored separately and is not derived from either.
        /// </summary>
        public ResourceKey TextResourceKey
        {
            get => (ResourceKey)Key;
            set => Key = (int)value;
        }

        public string Text { get; set; }

        public int Key { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public string Icon { get; set; }

        public int Order { get; set; }

        public ObservableCollection<FunctionButton> Items { get; set; }
    }
}
