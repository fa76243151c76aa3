namespace LORDAVIO.Android.Sync {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
        public Resource() {
        }
    }
}
