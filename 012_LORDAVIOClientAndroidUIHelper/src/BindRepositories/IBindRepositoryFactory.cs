/*
 * Contract for factories that supply the main page repository.
 */
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public interface IBindRepositoryFactory
    {
        MainPageBindRepository MainPageBindRepository { get; }
    }
}
