// Stands in for Xamarin.CommunityToolkit's TabView: no tab strip is drawn; the selected tab's view is the Content.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement { Top, Bottom }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public int NewPosition { get; set; }

        public int OldPosition { get; set; }
    }

    public class TabViewItem : ContentView
    {
    }

    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty TabItemsSourceProperty = BindableProperty.Create(nameof(TabItemsSource), typeof(IList), typeof(TabView),
            propertyChanged: (b, o, n) => ((TabView)b).OnTabItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((TabView)b).OnSelectedIndexChanged((int)o, (int)n));

        public TabView()
        {
            TabItems.CollectionChanged += (s, e) => UpdateContent();
        }

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();

        public IList TabItemsSource
        {
            get => (IList)GetValue(TabItemsSourceProperty);
            set => SetValue(TabItemsSourceProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public DataTemplate TabViewItemDataTemplate { get; set; }

        public DataTemplate TabContentDataTemplate { get; set; }

        public TabStripPlacement TabStripPlacement { get; set; }

        public Color TabStripBackgroundColor { get; set; }

        public Color TabIndicatorColor { get; set; }

        public bool IsTabStripVisible { get; set; } = true;

        public bool IsSwipeEnabled { get; set; } = true;

        public bool IsTabTransitionEnabled { get; set; } = true;

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var item in TabItems)
                SetInheritedBindingContext(item, BindingContext);
        }

        void OnTabItemsSourceChanged(INotifyCollectionChanged oldSource, INotifyCollectionChanged newSource)
        {
            if (oldSource != null)
                oldSource.CollectionChanged -= OnTabItemsSourceCollectionChanged;
            if (newSource != null)
                newSource.CollectionChanged += OnTabItemsSourceCollectionChanged;
            UpdateContent();
        }

        void OnTabItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateContent();

        void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            UpdateContent();
            var count = TabItems.Count > 0 ? TabItems.Count : TabItemsSource?.Count ?? 0;
            if (newIndex >= 0 && newIndex < count)
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs { NewPosition = newIndex, OldPosition = oldIndex });
        }

        void UpdateContent()
        {
            var index = SelectedIndex < 0 ? 0 : SelectedIndex;
            if (TabItems.Count > 0)
            {
                foreach (var item in TabItems)
                    SetInheritedBindingContext(item, BindingContext);
                Content = index < TabItems.Count ? TabItems[index] : null;
            }
            else if (TabItemsSource != null && TabContentDataTemplate != null && index < TabItemsSource.Count)
            {
                // A new view is built from the template on every update, and only for the selected
                // item, whereas the toolkit's TabView makes and keeps a TabViewItem for each
                // source item.
                var view = (View)TabContentDataTemplate.CreateContent();
                view.BindingContext = TabItemsSource[index];
                Content = view;
            }
            else
                Content = null;
        }
    }
}
