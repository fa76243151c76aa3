/*
 * Generic MVP fragment base. It stores the presenter given to SetPresenter and calls the
 * overridable InitView after the activity is created. Its explicit IBaseView StartLoading and
 * StopLoading forward to the fragment's own StartLoading and StopLoading.
 */
using LORDAVIO.Client.Android.Contract;

namespace LORDAVIO.Client.Android.Fragments;

public abstract class MvpBaseFragment<T> : BaseFragment, IBaseView<T> where T : IBasePresenter
{
    protected T presenter;

    public override void OnActivityCreated(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnActivityCreated(savedInstanceState);
        InitView();
    }

    public virtual void InitView() { }

    public void SetPresenter(T presenter)
    {
        this.presenter = presenter;
    }

    public virtual void UpdateUI() { }

    void IBaseView<T>.StartLoading()
    {
        StartLoading();
    }

    void IBaseView<T>.StopLoading()
    {
        StopLoading();
    }
}
