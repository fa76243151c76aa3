/*
 * Base for activities paired with a presenter. SetPresenter stores the presenter, and the loading
 * and refresh hooks are empty so subclasses override only what they need. InitView sets up the
 * shared title bar, so overrides should call the base.
 */
using Android.App;
using Android.Content;
using Android.OS;
using LORDAVIO.Client.Android.Contract;

namespace LORDAVIO.Client.Android.Activitys
{
    [Activity(Label = "MvpBaseActivity")]
    public abstract class MvpBaseActivity<T> : BaseActivity, IBaseView<T> where T : IBasePresenter
    {
        /// <summary>
        /// Holds its default value until SetPresenter is called.
        /// </summary>
        protected T presenter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public virtual void InitView()
        {
            InitCommonTitle();
        }

        public void SetPresenter(T presenter)
        {
            this.presenter = presenter;
        }

        public virtual void StartLoading()
        {
          
        }

        public virtual void StopLoading()
        {
          
        }

        public virtual void UpdateUI()
        {
          
        }
    }
}
