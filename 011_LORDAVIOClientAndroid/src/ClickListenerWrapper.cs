/*
 * Adapts a C# Action to Android's view click listener, so clicking the view runs that delegate; a
 * null action makes clicks do nothing.
 */
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;


namespace LORDAVIO.Client.Android
{
    public class ClickListenerWrapper : Java.Lang.Object, View.IOnClickListener
    {
        private Action clickAction;

        internal ClickListenerWrapper(Action action)
        {
            this.clickAction = action;
        }

        public void OnClick(View v)
        {
            clickAction?.Invoke();
        }
    }
}
