// The Android stand-in: AndroidX.Fragment.App — fragments, dialog fragments and their manager. Transactions run on the
// UI thread after Commit; fragments follow their host's state in Android's order (attach, create, create view,
// activity created, start, resume ... pause, stop, destroy view, destroy, detach).
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Imitates the AndroidX fragment classes. Transactions queue operations (Add, Remove, Replace,
    /// Hide, Show, Detach, Attach) that FragmentManager runs on the main looper. Each fragment is
    /// moved step by step toward the manager's state through Fragment.MoveTo. FragmentActivity
    /// drives that state from its own lifecycle callbacks, sends back presses to the manager's back
    /// stack and sends activity results to the fragment that asked for them.
    /// </summary>
    internal enum FragmentState { Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4 }

    public class Fragment : Java.Lang.Object
    {
        internal FragmentState State = FragmentState.Initializing;
        internal int ContainerId;
        internal FragmentManager Manager;
        internal bool Removed;
        private int pendingRequestCode = -1;
        private FragmentManager childFragmentManager;

        public Fragment() { }
        protected Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentActivity Activity => Manager?.HostActivity;
        public Context Context => Activity;
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id => ContainerId;
        public FragmentManager FragmentManager => Manager;
        /// <summary>The manager of the fragments placed inside this one's view; they follow this fragment's state.</summary>
        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(() => Activity, () => View);
        public bool IsAdded => Manager != null && !Removed;
        public bool IsHidden { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;
        public Android.Content.Res.Resources Resources => RequireContext().Resources;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public string GetString(int resId) => RequireContext().GetString(resId);
        /// <summary>
        /// Always false in this stub, unlike AndroidX, which asks the host activity whether a
        /// rationale should be shown.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        public virtual void OnAttach(Context context) { }
        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public void StartActivity(Type type) => RequireActivity().StartActivity(type);
        /// <summary>The result comes back to this fragment's OnActivityResult (through its activity, as on a phone).</summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            pendingRequestCode = requestCode;
            RequireActivity().StartActivityForResultFromFragment(this, intent, requestCode);
        }
        /// <summary>
        /// Answers at once on the UI thread with every permission granted, unlike AndroidX, which
        /// asks the system and can report denials.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            RequireActivity().RunOnUiThread(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Android.Content.PM.Permission.Granted).ToArray()));

        // ---- state moves, called by the manager ----
        internal void MoveTo(FragmentState target)
        {
            if (State > target) childFragmentManager?.MoveTo(target);
            while (State < target)
            {
                switch (State)
                {
                    case FragmentState.Initializing:
                        OnAttach((Context)Activity); OnAttach((Android.App.Activity)Activity);
                        State = FragmentState.Created;
                        // Saved state is always null here and OnSaveInstanceState is never called,
                        // unlike AndroidX, which passes the saved bundle when the host is
                        // recreated.
                        OnCreate(null);
                        break;
                    case FragmentState.Created:
                        CreateView();
                        State = FragmentState.ActivityCreated;
                        OnActivityCreated(null);
                        break;
                    case FragmentState.ActivityCreated:
                        State = FragmentState.Started;
                        OnStart();
                        break;
                    case FragmentState.Started:
                        State = FragmentState.Resumed;
                        OnResume();
                        break;
                }
            }
            while (State > target)
            {
                switch (State)
                {
                    case FragmentState.Resumed:
                        OnPause();
                        State = FragmentState.Started;
                        break;
                    case FragmentState.Started:
                        OnStop();
                        State = FragmentState.ActivityCreated;
                        break;
                    case FragmentState.ActivityCreated:
                        DestroyView();
                        State = FragmentState.Created;
                        break;
                    case FragmentState.Created:
                        if (!Manager.IsOnBackStack(this)) { OnDestroy(); OnDetach(); }
                        State = FragmentState.Initializing;
                        break;
                }
            }
            if (State == target && target > FragmentState.Initializing) childFragmentManager?.MoveTo(target);
        }

        internal virtual void CreateView()
        {
            var container = ContainerId != 0 ? Manager.Container(ContainerId) : null;
            View = OnCreateView(LayoutInflater.From(Activity), container, null);
            if (View != null)
            {
                if (container != null) { if (View.Parent is ViewGroup p) p.RemoveView(View); container.AddView(View); }
                if (IsHidden) View.Visibility = ViewStates.Gone;
                OnViewCreated(View, null);
            }
        }

        internal virtual void DestroyView()
        {
            OnDestroyView();
            if (View?.Parent is ViewGroup p) p.RemoveView(View);
            View = null;
        }

        internal bool DeliverResult(int requestCode, Result resultCode, Intent data)
        {
            if (pendingRequestCode != requestCode) return false;
            pendingRequestCode = -1;
            OnActivityResult(requestCode, (int)resultCode, data);
            return true;
        }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        private int theme;
        private bool dismissed;

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;
        public int Theme => theme;

        /// <summary>
        /// The style argument is ignored in this stub, so StyleNoTitle changes nothing, unlike
        /// AndroidX, which applies the style to the dialog.
        /// </summary>
        public void SetStyle(int style, int theme) => this.theme = theme;
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireActivity(), theme);
        public virtual void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }
        public virtual int Show(FragmentTransaction transaction, string tag) { dismissed = false; transaction.Add(this, tag); return transaction.Commit(); }
        public virtual void Dismiss() => DismissInternal();
        private void DismissInternal()
        {
            if (dismissed) return;
            dismissed = true;
            Dialog?.Dismiss();
            if (IsAdded) Manager.BeginTransaction().Remove(this).Commit();
        }
        public virtual void OnDismiss(IDialogInterface dialog) { if (!dismissed) DismissInternal(); }

        internal override void CreateView()
        {
            if (!ShowsDialog || ContainerId != 0) { base.CreateView(); return; }
            Dialog = OnCreateDialog(null);
            View = OnCreateView(LayoutInflater.From(Activity), null, null);
            if (View != null) { Dialog.SetContentView(View); OnViewCreated(View, null); }
            Dialog.SetCancelable(Cancelable);
            Dialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null && !dismissed) { Dialog.SetCancelable(Cancelable); Dialog.Show(); }
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        internal override void DestroyView()
        {
            if (Dialog != null) { dismissed = true; Dialog.Dismiss(); Dialog = null; }
            base.DestroyView();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Func<FragmentActivity> activity;
        private readonly Func<View> root;
        private readonly List<Fragment> added = new List<Fragment>();
        private readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        private FragmentState state;

        internal FragmentManager(Func<FragmentActivity> activity, Func<View> root)
        {
            this.activity = activity; this.root = root;
        }

        internal FragmentActivity HostActivity => activity();
        public IList<Fragment> Fragments => added.Where(f => !f.Removed).ToList();
        public int BackStackEntryCount => backStack.Count;
        public bool IsDestroyed => state == FragmentState.Initializing && HostActivity?.IsDestroyed == true;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag && !f.Removed) ?? backStack.SelectMany(b => b.Ops).Select(o => o.Fragment).LastOrDefault(f => f.Tag == tag);

        internal ViewGroup Container(int id) => root()?.FindViewById<ViewGroup>(id) ?? throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + id.ToString("x") + " for fragment");
        internal bool IsOnBackStack(Fragment f) => backStack.Any(b => b.Ops.Any(o => o.Fragment == f));

        public void PopBackStack() => Post(() => PopBackStackImmediate());
        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0) return false;
            var record = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var op in record.Ops.AsEnumerable().Reverse()) Undo(op);
            return true;
        }
        public void PopBackStack(string name, int flags) => Post(() => { while (backStack.Count > 0 && backStack[^1].Name != name) PopBackStackImmediate(); if (flags == PopBackStackInclusive && backStack.Count > 0) PopBackStackImmediate(); });
        public const int PopBackStackInclusive = 1;

        private void Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        internal void Enqueue(FragmentTransaction t, bool now)
        {
            if (now && Looper.MainLooper.IsCurrentThread) Execute(t);
            else Post(() => Execute(t));
        }

        private void Execute(FragmentTransaction t)
        {
            var record = new BackStackRecord { Name = t.BackStackName };
            foreach (var op in t.Ops)
            {
                switch (op.Kind)
                {
                    case OpKind.Replace:
                        foreach (var old in added.Where(f => f.ContainerId == op.ContainerId && !f.Removed && f != op.Fragment).ToList())
                        {
                            var remove = new Op { Kind = OpKind.Remove, Fragment = old };
                            record.Ops.Add(remove);
                            Do(remove, t.AddToBackStackCalled);
                        }
                        var add = new Op { Kind = OpKind.Add, Fragment = op.Fragment, ContainerId = op.ContainerId, Tag = op.Tag };
                        record.Ops.Add(add);
                        Do(add, t.AddToBackStackCalled);
                        break;
                    default:
                        record.Ops.Add(op);
                        Do(op, t.AddToBackStackCalled);
                        break;
                }
            }
            if (t.AddToBackStackCalled) backStack.Add(record);
        }

        private void Do(Op op, bool keep)
        {
            var f = op.Fragment;
            switch (op.Kind)
            {
                case OpKind.Add:
                    f.Manager = this; f.Removed = false; f.ContainerId = op.ContainerId; f.Tag = op.Tag ?? f.Tag;
                    if (!added.Contains(f)) added.Add(f);
                    f.MoveTo(state);
                    break;
                case OpKind.Remove:
                    f.Removed = true;
                    added.Remove(f);
                    MoveOut(f, keep);
                    break;
                case OpKind.Hide: SetHidden(f, true); break;
                case OpKind.Show: SetHidden(f, false); break;
                case OpKind.Detach: f.IsDetached = true; f.MoveTo(FragmentState.Created); break;
                case OpKind.Attach: f.IsDetached = false; f.MoveTo(state); break;
            }
        }

        private void MoveOut(Fragment f, bool keptOnBackStack)
        {
            if (keptOnBackStack) { f.MoveTo(FragmentState.Created); return; }
            f.MoveTo(FragmentState.Initializing);
            f.Manager = null;
        }

        private void Undo(Op op)
        {
            var f = op.Fragment;
            switch (op.Kind)
            {
                case OpKind.Add:
                    f.Removed = true; added.Remove(f);
                    f.MoveTo(FragmentState.Initializing); f.Manager = null;
                    break;
                case OpKind.Remove:
                    f.Removed = false; f.Manager = this;
                    if (!added.Contains(f)) added.Add(f);
                    f.MoveTo(state);
                    break;
                case OpKind.Hide: SetHidden(f, false); break;
                case OpKind.Show: SetHidden(f, true); break;
                case OpKind.Detach: f.IsDetached = false; f.MoveTo(state); break;
                case OpKind.Attach: f.IsDetached = true; f.MoveTo(FragmentState.Created); break;
            }
        }

        private static void SetHidden(Fragment f, bool hidden)
        {
            if (f.IsHidden == hidden) return;
            f.IsHidden = hidden;
            if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            if (f is DialogFragment d && d.Dialog != null) { if (hidden) d.Dialog.Hide(); else d.Dialog.Show(); }
            f.OnHiddenChanged(hidden);
        }

        /// <summary>Moves every fragment to the host's new state.</summary>
        internal void MoveTo(FragmentState target)
        {
            state = target;
            foreach (var f in added.ToArray()) if (!f.IsDetached) f.MoveTo(target);
            if (target == FragmentState.Initializing) added.Clear();
        }

        internal bool DeliverResult(int requestCode, Result resultCode, Intent data) => added.ToArray().Any(f => f.DeliverResult(requestCode, resultCode, data));

        internal enum OpKind { Add, Replace, Remove, Hide, Show, Detach, Attach }
        internal sealed class Op { public OpKind Kind; public Fragment Fragment; public int ContainerId; public string Tag; }
        private sealed class BackStackRecord { public string Name; public readonly List<Op> Ops = new List<Op>(); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        internal readonly List<FragmentManager.Op> Ops = new List<FragmentManager.Op>();
        internal bool AddToBackStackCalled;
        internal string BackStackName;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public bool IsEmpty => Ops.Count == 0;

        private FragmentTransaction Op(FragmentManager.OpKind kind, Fragment f, int container = 0, string tag = null)
        {
            Ops.Add(new FragmentManager.Op { Kind = kind, Fragment = f, ContainerId = container, Tag = tag });
            return this;
        }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Add, fragment, containerViewId);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, containerViewId, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, 0, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId, tag);
        public FragmentTransaction Remove(Fragment fragment) => Op(FragmentManager.OpKind.Remove, fragment);
        public FragmentTransaction Hide(Fragment fragment) => Op(FragmentManager.OpKind.Hide, fragment);
        public FragmentTransaction Show(Fragment fragment) => Op(FragmentManager.OpKind.Show, fragment);
        public FragmentTransaction Detach(Fragment fragment) => Op(FragmentManager.OpKind.Detach, fragment);
        public FragmentTransaction Attach(Fragment fragment) => Op(FragmentManager.OpKind.Attach, fragment);
        public FragmentTransaction AddToBackStack(string name) { AddToBackStackCalled = true; BackStackName = name; return this; }
        /// <summary>
        /// Animations are ignored in this stub; AndroidX plays them when the transaction runs.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        /// <summary>
        /// Always returns 0 in this stub, unlike AndroidX, which returns the back stack entry's id,
        /// or a negative number when the transaction was not added to the back stack.
        /// </summary>
        public int Commit() { manager.Enqueue(this, false); return 0; }
        /// <summary>
        /// Off the main thread this stub posts the transaction instead of running it, and it
        /// accepts AddToBackStack; AndroidX throws in both cases.
        /// </summary>
        public void CommitNow() => manager.Enqueue(this, true);
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager supportFragmentManager;
        private readonly Dictionary<int, Fragment> fragmentRequests = new Dictionary<int, Fragment>();

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(() => this, () => Window.DecorView);

        protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); SupportFragmentManager.MoveTo(FragmentState.Created); }
        protected override void OnStart() { base.OnStart(); SupportFragmentManager.MoveTo(FragmentState.Started); }
        protected override void OnResume() { base.OnResume(); }
        protected override void OnPostResume() { base.OnPostResume(); SupportFragmentManager.MoveTo(FragmentState.Resumed); }
        protected override void OnPause() { SupportFragmentManager.MoveTo(FragmentState.Started); base.OnPause(); }
        protected override void OnStop() { SupportFragmentManager.MoveTo(FragmentState.ActivityCreated); base.OnStop(); }
        protected override void OnDestroy() { SupportFragmentManager.MoveTo(FragmentState.Initializing); base.OnDestroy(); }

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }

        internal void StartActivityForResultFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            fragmentRequests[requestCode] = fragment;
            StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (fragmentRequests.Remove(requestCode, out var f)) f.DeliverResult(requestCode, resultCode, data);
        }
    }
}
