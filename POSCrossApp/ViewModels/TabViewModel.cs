/*
 * Holds the state of one tab: the function category shown as its title, the buttons it contains,
 * and whether it is selected, being dragged or being dragged over.
 */
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using System.Collections.ObjectModel;

namespace POSCrossApp.ViewModels
{
    public class TabViewModel : ObservableObject
    {
        #region ----- Properties -----

        FunctionCat _title;
        /// <summary>
        /// Each setter stores the value through Set and then also calls RaisePropertyChanged.
        /// </summary>
        public FunctionCat Title { get { return _title; } set { Set(ref _title, value); RaisePropertyChanged(); } }

        ObservableCollection<FunctionBut> _content;
        public ObservableCollection<FunctionBut> Content { get { return _content; } set { Set(ref _content, value); RaisePropertyChanged(); } }

        bool _isSelected;
        public bool IsSelected { get { return _isSelected; } set { Set(ref _isSelected, value); RaisePropertyChanged(); } }

        bool _isBeingDragged;
        public bool IsBeingDragged { get { return _isBeingDragged; } set { Set(ref _isBeingDragged, value); RaisePropertyChanged(); } }

        bool _isBeingDraggedOver;
        public bool IsBeingDraggedOver { get { return _isBeingDraggedOver; } set { Set(ref _isBeingDraggedOver, value); RaisePropertyChanged(); } }

        #endregion

        #region ----- Constructors -----

        /// <summary>
        /// Only Title and Content are set here, so the three flags start out false.
        /// </summary>
        public TabViewModel(FunctionCat title, ObservableCollection<FunctionBut> contect)
        {
            Title = title;
            Content = contect;
        }

        #endregion
    }
}
