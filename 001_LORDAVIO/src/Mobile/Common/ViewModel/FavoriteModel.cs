using System;
using System.ComponentModel;

namespace LORDAVIO.Mobile.Common.ViewModel
{
    /// <summary>
    /// Only IsStander, Title, CrteriaContent and Count raise change notifications. Id, StarIcon and
    /// the three formatted strings are plain properties, so changing them after binding does not
    /// refresh the UI.
    /// </summary>
    public class FavoriteModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The id of the Table. G
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Whether the favorite item is Stander or not. 
        /// </summary>
        public bool _isStander { get; set; }
        /// <summary>
        /// _isStander is public, so assigning it directly skips this notification and the bound
        /// star stays stale. Toggling IsStander does not change StarIcon either.
        /// </summary>
        public bool IsStander
        {
            get { return _isStander; }
            set
            {
                if (_isStander != value)
                {
                    _isStander = value;

                    RaisePropertyChanged("IsStander");
                }
            }
        }
        /// <summary>
        /// The Title of that saved item
        /// </summary>
        private string _title { get; set; }
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;

                    RaisePropertyChanged("Title");
                }
            }
        }
        /// <summary>
        /// The Criteria content
        /// </summary>
        private string _crteriaContent { get; set; }
        public string CrteriaContent
        {
            get { return _crteriaContent; }
            set
            {
                if (_crteriaContent != value)
                {
                    _crteriaContent = value;

                    RaisePropertyChanged("CrteriaContent");
                }
            }
        }
        /// <summary>
        /// The number of the items came up in the search
        /// </summary>
        private string _count { get; set; }
        public string Count
        {
            get { return _count; }
            set
            {
                // Count is text compared by value, so "5" and "05" are different and notify.
                if (_count != value)
                {
                    _count = value;

                    RaisePropertyChanged("Count");
                }
            }
        }

        /// <summary>
        /// The Star icons that display whether the search item is a favorite ore not. 
        /// </summary>
        public Microsoft.Maui.Controls.ImageSource StarIcon { get; set; }
        /// <summary>
        /// The title of the search in the Favorite page.
        /// </summary>
        public Microsoft.Maui.Controls.FormattedString TitleFormat { get; set; }
        /// <summary>
        /// The Criteria of the search in the Favorite page.
        /// </summary>
        public Microsoft.Maui.Controls.FormattedString CrteriaContentFormat { get; set; }
        /// <summary>
        /// The Count of the result.
        /// </summary>
        public Microsoft.Maui.Controls.FormattedString CountFormat { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(String propertyName)
        {
            // Exceptions from subscribers are caught and dropped, so the setter always finishes.
            // Handlers later in the invocation list miss that change.
            try
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
