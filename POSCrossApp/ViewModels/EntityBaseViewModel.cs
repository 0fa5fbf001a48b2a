/*
 * Holds an arbitrary entity object together with per-item flags for new, selected, selected for a
 * query, deleted, edited and enabled state. Each setter stores its value and then calls
 * OnPropertyChanged, inherited from BaseViewModel, with the property's name.
 */
namespace POSCrossApp.ViewModels
{
    public class EntityBaseViewModel: BaseViewModel
    {
        private bool isSelected ;
        private bool isSelectedforQuery ;

        private bool isDeleted;
        private bool isEdited ;

        /// <summary>
        /// Starts true, so an instance counts as new until IsNew is set to false.
        /// </summary>
        private bool isNew = true;
        public bool IsNew
        {
            get { return this.isNew; }
            set { this.isNew = value; this.OnPropertyChanged("IsNew"); }
        }
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; this.OnPropertyChanged("IsSelected"); }
        }

        public bool IsSelectedforQuery
        {
            get { return this.isSelectedforQuery; }
            set { this.isSelectedforQuery = value; this.OnPropertyChanged("IsSelectedforQuery"); }
        }

        public void SetIsSelectedQueryWithoutRaise(bool result )
        {
            this.isSelectedforQuery = result;
            this.OnPropertyChanged("IsSelectedforQuery"); 
            
        }
        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; this.OnPropertyChanged("IsDeleted"); }
        }

        public bool IsEdited
        {
            get { return this.isEdited; }
            set { this.isEdited = value; this.OnPropertyChanged("IsEdited"); }
        }
        /// <summary>
        /// Typed as object, so callers must cast it back to the entity's concrete type.
        /// </summary>
        object _theEntity ;
        public object theEntity
        {
            set
            {

                _theEntity = value;
                OnPropertyChanged("theEntity");
            }

            get
            {
                return _theEntity;
            }
        }
        object _customProperty;
        public object customProperty
        {
            get
            {
                return _customProperty;
            }
            set
            {
                _customProperty = value;
                OnPropertyChanged("customProperty");
            }



        }

        /// <summary>
        /// Holds only the value given to the IsEnabledForQuery setter; the getter combines it with
        /// isSelectedforQuery.
        /// </summary>
        bool _isEnabled = true;
        public bool IsEnabledForQuery
        {
            get
            {
                // An item selected for the query reads as enabled even when disabled: with
                // _isEnabled false and isSelectedforQuery true this returns true, and only both
                // false gives false.
                return (   this._isEnabled ||  this.isSelectedforQuery   )  ;
            }
            set
            {
                this._isEnabled = value; 
                OnPropertyChanged("IsEnabledForQuery");
            }
        }
        public EntityBaseViewModel()
        {
            
        }

    }
}
