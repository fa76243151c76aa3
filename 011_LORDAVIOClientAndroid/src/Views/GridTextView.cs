/*
 * A TextView subclass with no added behavior yet. Each public constructor calls the empty Init
 * hook.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	public class GridTextView: TextView
	{
		public GridTextView(Context context) : base(context)
		{
			Init();
		}

		public GridTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Init();
		}

		public GridTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Init();
		}

		protected GridTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Code added here runs for the three public constructors but not for the JNI handle
		/// constructor.
		/// </summary>
		void Init()
		{
			
		}
	}
}
