/*
 * Base for bindable items: it carries the new, selected, deleted and edited flags plus an untyped
 * entity, and raises PropertyChanged from every setter, even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace POSCrossApp.ViewModels
{
    public class ModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Items start out marked new until code sets the flag to false.
        /// </summary>
        bool isNew = true;
        private bool isSelected;
        private bool isDeleted;
        private bool isEdited;

        public bool IsNew
        {
            get { return isNew; }
            set
            {
                isNew = value;
                RaisePropertyChanged(nameof(IsNew));
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsDeleted
        {
            get { return isDeleted; }
            set
            {
                isDeleted = value;
                RaisePropertyChanged(nameof(IsDeleted));
            }
        }

        public bool IsEdited
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                RaisePropertyChanged(nameof(IsEdited));
            }
        }

        #region Property

        /// <summary>
        /// Holds an entity of any type, so callers must cast it to read it.
        /// </summary>
        protected object _theEntity;

        public object theEntity
        {
            get { return _theEntity; }
            set
            {
                _theEntity = value;
                RaisePropertyChanged(nameof(theEntity));
            }
        }

        #endregion

        #region Property Register

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is passed.
        /// Nothing is raised while PropertyChanged has no subscribers.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Behaves the same as OnPropertyChanged; the setters in this class use this one.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
