/*
 * One navigation menu entry: title, target view model type, option, nesting level, icon, divider
 * and search parameters, plus a badge count and a selection flag that bound views track.
 */
using calrirel.Core.Utility;
using MvvmCross.ViewModels;
using System;

namespace calrirel.Core.Model.App
{
    public class MenuItem : MvxViewModel
    {
        private int _NotificationCount;
        public string Title { get; set; }
        public Type ViewModelType { get; set; }
        public MenuOption Option { get; set; }
        public int Level { get; set; }
        public string Icon { get; set; }
        public bool HasDivider { get; set; }
        public SearchParameters Parameters { get; set; }
        public bool IsGroup { get; set; }

        /// <summary>
        /// Raises PropertyChanged only when the count actually changes. The plain auto-properties
        /// above never notify, so later edits to them are not pushed to bindings.
        /// </summary>
        public int NotificationCount
        {
            get { return _NotificationCount; }
            set
            {
                if (_NotificationCount != value)
                {
                    _NotificationCount = value;
                    RaisePropertyChanged(() => NotificationCount);
                }
            }
        }

        private bool _isSelected;

        /// <summary>
        /// Uses the same change check as NotificationCount, so setting the current value again
        /// raises nothing.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set 
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }

            }
        }

    }
}
