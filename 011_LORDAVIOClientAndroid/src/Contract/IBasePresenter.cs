namespace LORDAVIO.Client.Android.Contract
{
    /// <summary>
    /// What every presenter is: the type that IBaseView binds a view to through SetPresenter.
    /// </summary>
    public interface IBasePresenter
    {
    }
}
