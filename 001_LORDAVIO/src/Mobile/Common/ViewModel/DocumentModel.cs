using System;
using System.ComponentModel;

namespace LORDAVIO.Mobile.Common.ViewModel
{
    /// <summary>
    /// Every public property follows one pattern: the setter compares with the current value and
    /// raises PropertyChanged under the property's own name only when it differs, so assigning an
    /// equal value never notifies. No property is derived from another, and each display value has
    /// to be set by the caller.
    /// </summary>
    public class DocumentModel : INotifyPropertyChanged
    {
        /// <summary>
        ///  The id of an item that is due for update and used to keep track of the id of the item when updating it into user_cache table.
        /// </summary>
        long _originalId { get; set; }
        /// <summary>
        /// OriginalId and Id are independent. Changing Id leaves OriginalId as it was, so the id
        /// tracked for the user_cache update is kept.
        /// </summary>
        public long OriginalId
        {
            get { return _originalId; }
            set
            {
                if (_originalId != value)
                {
                    _originalId = value;

                    // This string must match the property name exactly. Bindings refresh only for
                    // the name raised, so a mismatch leaves the UI stale with no error.
                    RaisePropertyChanged("OriginalId");
                }
            }
        }

        /// <summary>
        /// Id of the document on the Application Database.
        /// </summary>
        long _id { get; set; }
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;

                    RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// The Subject of the document.
        /// </summary>
        string _title { get; set; }
        public string Title
        {
            get { return _title; }
            set
            {
                // Strings compare by value, so assigning equal text held in another instance
                // raises nothing. Going from null to an empty string does raise.
                if (_title != value)
                {
                    _title = value;

                    RaisePropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// The Reference of the document.
        /// </summary>
        string _reference { get; set; }
        public string Reference
        {
            get { return _reference; }
            set
            {
                if (_reference != value)
                {
                    _reference = value;

                    RaisePropertyChanged("Reference");
                }
            }
        }

        /// <summary>
        /// What action is due to be performed on the document.
        /// </summary>
        string _action { get; set; }
        public string Action
        {
            get { return _action; }
            set
            {
                if (_action != value)
                {
                    _action = value;

                    RaisePropertyChanged("Action");
                }
            }
        }

        /// <summary>
        /// The date when the document is about to expire or already expired or when does a particular action are due to complete.
        /// </summary>
        string _dueDate { get; set; }
        public string DueDate
        {
            get { return _dueDate; }
            set
            {
                // DueDate is display text kept apart from Due. Setting one never updates the
                // other, so both must be assigned to stay consistent.
                if (_dueDate != value)
                {
                    _dueDate = value;

                    RaisePropertyChanged("DueDate");
                }
            }
        }
        /// <summary>
        /// Name of the status. 
        /// </summary>
        string _statusName { get; set; }
        public string StatusName
        {
            get { return _statusName; }
            set
            {
                if (_statusName != value)
                {
                    _statusName = value;

                    RaisePropertyChanged("StatusName");
                }
            }
        }
        /// <summary>
        /// Action icon of the corrspondent Action.
        /// </summary>
        private Microsoft.Maui.Controls.ImageSource _actionIcon { get; set; }
        public Microsoft.Maui.Controls.ImageSource ActionIcon
        {
            get { return _actionIcon; }
            set
            {
                if (_actionIcon != value)
                {
                    _actionIcon = value;

                    RaisePropertyChanged("ActionIcon");
                }
            }
        }
        /// <summary>
        /// Due Date icon.
        /// </summary>
        private Microsoft.Maui.Controls.ImageSource _dueDateIcon { get; set; }
        public Microsoft.Maui.Controls.ImageSource DueDateIcon
        {
            get { return _dueDateIcon; }
            set
            {
                if (_dueDateIcon != value)
                {
                    _dueDateIcon = value;

                    RaisePropertyChanged("DueDateIcon");
                }
            }
        }
        /// <summary>
        /// Reference Icon.
        /// </summary>
        private Microsoft.Maui.Controls.ImageSource _refIcon { get; set; }
        public Microsoft.Maui.Controls.ImageSource RefIcon
        {
            get { return _refIcon; }
            set
            {
                if (_refIcon != value)
                {
                    _refIcon = value;

                    RaisePropertyChanged("RefIcon");
                }
            }
        }
        /// <summary>
        /// The color based on the StatusId.
        /// </summary>
        private Microsoft.Maui.Graphics.Color _statusColor { get; set; }
        public Microsoft.Maui.Graphics.Color StatusColor
        {
            get { return _statusColor; }
            set
            {
                if (_statusColor != value)
                {
                    _statusColor = value;

                    // StatusColor and StatusTextColor are not derived from StatusName. All three
                    // have to be set together for a status change to show correctly.
                    RaisePropertyChanged("StatusColor");
                }
            }
        }
        /// <summary>
        /// The Text color based on the StatusId.
        /// </summary>
        private Microsoft.Maui.Graphics.Color _statusTextColor { get; set; }
        public Microsoft.Maui.Graphics.Color StatusTextColor
        {
            get { return _statusTextColor; }
            set
            {
                if (_statusTextColor != value)
                {
                    _statusTextColor = value;

                    RaisePropertyChanged("StatusTextColor");
                }
            }
        }
        /// <summary>
        /// Specifies whether the item is included in the UploadQueueFile table or in other words whether the item is in the UploadQueue or not.
        /// </summary>
        bool _isUploading { get; set; }
        public bool IsUploading
        {
            get { return _isUploading; }
            set
            {
                if (_isUploading != value)
                {
                    // IsUploading does not touch UploadingIcon. The icon must be switched
                    // separately whenever the upload state changes.
                    _isUploading = value;

                    RaisePropertyChanged("IsUploading");
                }
            }
        }
        /// <summary>
        /// Specifies whether the user_cache entity has a conflict.
        /// </summary>
        bool _isConflict { get; set; }
        public bool IsConflict
        {
            get { return _isConflict; }
            set
            {
                if (_isConflict != value)
                {
                    _isConflict = value;

                    RaisePropertyChanged("IsConflict");
                }
            }
        }
        /// <summary>
        /// The Cloud icon that specifies whether the item is being uploaded or not and wether it is in Failed state. 
        /// </summary>
        private Microsoft.Maui.Controls.ImageSource _uploadingIcon { get; set; }
        public Microsoft.Maui.Controls.ImageSource UploadingIcon
        {
            get { return _uploadingIcon; }
            set
            {
                if (_uploadingIcon != value)
                {
                    _uploadingIcon = value;

                    RaisePropertyChanged("UploadingIcon");
                }
            }

        }
        /// <summary>
        /// The Due Date of the item on it's correspondent table - e.g. Document, Action, Reminder ...
        /// </summary>
        DateTime _due { get; set; }
        public DateTime Due
        {
            get { return _due; }
            set
            {
                // DateTime inequality compares ticks and ignores Kind. For example, 10:00 Local
                // followed by 10:00 Utc counts as unchanged: no event is raised and the field
                // keeps the Local value.
                if (_due != value)
                {
                    _due = value;

                    RaisePropertyChanged("Due");
                }
            }
        }
        /// <summary>
        /// The Date when the item is crated in the correspondent table - e.g. Document, Action, Reminder ...
        /// </summary>
        DateTime _created { get; set; }
        public DateTime Created
        {
            get { return _created; }
            set
            {
                if (_created != value)
                {
                    _created = value;

                    RaisePropertyChanged("Created");
                }
            }
        }
        /// <summary>
        /// The Issue Date of the item on it's correspondent table - e.g. Document, Action, Reminder ...
        /// </summary>
        DateTime _issue { get; set; }
        public DateTime Issue
        {
            get { return _issue; }
            set
            {
                if (_issue != value)
                {
                    _issue = value;

                    RaisePropertyChanged("Issue");
                }
            }
        }
        /// <summary>
        /// A placeholder for the URl that will be bound in the UI
        /// </summary>
        private Microsoft.Maui.Controls.ImageSource _ThumbImage { get; set; }
        /// <summary>
        /// A placeholder for the AttachmentId
        /// </summary>
        private int _thumbAttachmentId { get; set; }
        /// <summary>
        /// The Formatted Title of that item.
        /// </summary>
        private Microsoft.Maui.Controls.FormattedString _titleFormat { get; set; }
        public Microsoft.Maui.Controls.FormattedString TitleFormat
        {
            get { return _titleFormat; }
            set
            {
                // TitleFormat is not rebuilt when Title changes. Each formatted value must be
                // reassigned after its plain text changes, or the list shows the old text.
                if (_titleFormat != value)
                {
                    _titleFormat = value;

                    RaisePropertyChanged("TitleFormat");
                }
            }
        }
        /// <summary>
        /// The Formatted Reference of that item.
        /// </summary>
        private Microsoft.Maui.Controls.FormattedString _referenceFormat { get; set; }
        public Microsoft.Maui.Controls.FormattedString ReferenceFormat
        {
            get { return _referenceFormat; }
            set
            {
                if (_referenceFormat != value)
                {
                    _referenceFormat = value;

                    RaisePropertyChanged("ReferenceFormat");
                }
            }
        }
        /// <summary>
        /// The Formatted Action text of that item
        /// </summary>
        private Microsoft.Maui.Controls.FormattedString _actionFormat { get; set; }
        public Microsoft.Maui.Controls.FormattedString ActionFormat
        {
            get { return _actionFormat; }
            set
            {
                if (_actionFormat != value)
                {
                    _actionFormat = value;

                    RaisePropertyChanged("ActionFormat");
                }
            }
        }
        /// <summary>
        /// The Formatted Due Date text of that item
        /// </summary>
        private Microsoft.Maui.Controls.FormattedString _dueDateFormat { get; set; }
        public Microsoft.Maui.Controls.FormattedString DueDateFormat
        {
            get { return _dueDateFormat; }
            set
            {
                if (_dueDateFormat != value)
                {
                    _dueDateFormat = value;

                    RaisePropertyChanged("DueDateFormat");
                }
            }
        }
        /// <summary>
        /// Whether the item is new or living there for a long time.
        /// </summary>
        private bool _isNew { get; set; }
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                if (_isNew != value)
                {
                    _isNew = value;

                    RaisePropertyChanged("IsNew");
                }
            }
        }
        /// <summary>
        /// Whether the thumb image of the item is loading.
        /// </summary>
        private bool _isLoadingThumb { get; set; }
        public bool IsLoadingThumb
        {
            get { return _isLoadingThumb; }
            set
            {
                if (_isLoadingThumb != value)
                {
                    // IsLoadingThumb and ThumbImage are set independently. Nothing here clears the
                    // loading flag when the image arrives.
                    _isLoadingThumb = value;

                    RaisePropertyChanged("IsLoadingThumb");
                }
            }
        }
        /// <summary>
        /// The source of the image Appears the thumbnail of the document.
        /// </summary>
        public Microsoft.Maui.Controls.ImageSource ThumbImage
        {
            get { return _ThumbImage; }
            set
            {
                if (_ThumbImage != value)
                {
                    _ThumbImage = value;

                    RaisePropertyChanged("ThumbImage");
                }
            }
        }
        /// <summary>
        /// The Attachment Id of the Document. This is the Id on the Cache of the device not the Workspace.
        /// </summary>
        public int ThumbAttachmentId
        {
            get { return _thumbAttachmentId; }
            set
            {
                // Changing the attachment id neither clears nor reloads ThumbImage. The previous
                // thumbnail stays shown until a new image is assigned.
                if (_thumbAttachmentId != value)
                {
                    _thumbAttachmentId = value;

                    RaisePropertyChanged("ThumbAttachmentId");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(String propertyName)
        {
            // A subscriber that throws has its exception caught and dropped here, so the setter
            // still returns with the new value stored. A multicast delegate stops at the first
            // handler that throws, so subscribers after it in the invocation list miss that
            // change.
            try
            {
                // With no subscribers yet, for example before the item is bound into a list, the
                // change is simply not announced. A binding attached later reads the current
                // values directly.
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
