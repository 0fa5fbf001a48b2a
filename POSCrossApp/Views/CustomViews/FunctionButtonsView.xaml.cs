/*
 * Code-behind for a tab strip: on each tab change it clears the loading flag of every tab in the
 * shared FunctionViewModel, waits 250 ms, then sets the flag on the newly selected tab.
 */
using System;
using System.Threading.Tasks;
using POSCrossApp.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.Views.CustomViews
{
    public partial class FunctionButtonsView : ContentView
    { 
        public FunctionButtonsView()
        {
            InitializeComponent();
        }

        private void TabView_SelectionChanged(object sender, TabSelectionChangedEventArgs e)
        {
            // The returned task is not awaited, so the handler returns before the reset, delay and
            // new flag run.
            Device.InvokeOnMainThreadAsync(async () =>
            {
                DependencyService.Get<FunctionViewModel>().TabVms.ForEach(x => x.Title.IsLoading = false);

                await Task.Delay(TimeSpan.FromMilliseconds(250));

                ((sender as TabView).TabItemsSource[e.NewPosition] as TabViewModel).Title.IsLoading = true;
            });
          
            
        }
    }
}
