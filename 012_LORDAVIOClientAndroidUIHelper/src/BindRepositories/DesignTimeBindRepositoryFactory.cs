namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Each property getter returns a new empty repository on every read, so two reads never share
    /// event subscriptions.
    /// </summary>
    public class DesignTimeBindRepositoryFactory : IBindRepositoryFactory
    {
        public MainPageBindRepository MainPageBindRepository { get { return new MainPageDesignTimeRepository(); } }

        public DocumentListPageBindRepository DocumentListPageBindRepository { get { return new DocumentListPageDesignTimeBindRepository(); } }

        public QueueManagerPageBindRepository QueueManagerPageBindRepository { get { return new QueueManagerPageDesignTimeBindRepository(); } }
      
    }
}
