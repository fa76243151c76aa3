namespace LORDAVIO.Client.Android.Contract
{
    /// <summary>
    /// Every view is bound to exactly one presenter type through SetPresenter.
    /// </summary>
    public interface IBaseView<T> where T : IBasePresenter
    {
        /// <summary>
        /// 初始化View
        /// </summary>
        void InitView();

        /// <summary>
        /// 开启Loading动画
        /// </summary>
        void StartLoading();

        /// <summary>
        /// 结束Loading动画
        /// </summary>
        void StopLoading();

        /// <summary>
        /// 更新界面
        /// </summary>
        void UpdateUI();

        /// <summary>
        /// Called to attach the presenter before the view forwards user actions to it.
        /// </summary>
        void SetPresenter(T presenter);
    }
}
