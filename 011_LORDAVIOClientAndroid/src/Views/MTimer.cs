/*
 * A timer task that, run repeatedly, snaps a LoopView to the nearest row boundary. The first run
 * computes the remaining distance. Each run after that moves totalScrollY by about a tenth of what
 * remains, at least one pixel, and posts 1000 to the view's handler. When nothing remains, it
 * cancels the future and posts 3000. int.MaxValue in realTotalOffset means the distance is not yet
 * computed.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Java.Util;

namespace LORDAVIO.Client.Android.Views
{
	public sealed class MTimer : TimerTask
	{
		private int realTotalOffset;
		private int realOffset;
		private int offset;
		private LoopView loopView;

		public MTimer(LoopView loopview, int offset)
		{
			this.loopView = loopview;
			this.offset = offset;
			//assign a maximum int value to indicate undone 
			this.realTotalOffset = int.MaxValue;
			//each step move 0
			this.realOffset = 0;
		}

		/// <summary>
		/// auto scroll the loop
		/// </summary>
		public override void Run()
		{
			// With a row height of 40 and an offset of -15: (-15 + 40) % 40 = 25, which is over
			// 20, so the task scrolls 15 forward; an offset of 10 gives -10.
			if (this.realTotalOffset == int.MaxValue)
			{
				float lineSpacingMultiplier = loopView.lineSpacingMultiplier;
				float lineHeigh = lineSpacingMultiplier * loopView.maxTextHeight;
				//original degree
				this.offset = (int)((this.offset + lineHeigh) % lineHeigh);
				//find the most closest ordinary
				if (offset > lineHeigh / 2)
					this.realTotalOffset = (int)(lineHeigh - offset);
				else
					this.realTotalOffset = -offset;
			}
			// A tenth of 15 truncates to 1; a tenth of 5 is 0, so the step is forced to ±1 to keep
			// making progress.
			this.realOffset = (int)(this.realTotalOffset * 0.1F);
			if (this.realOffset == 0)
			{
				if (this.realTotalOffset < 0)
					this.realOffset = -1;
				else
					this.realOffset = 1;
			}
			if (Java.Lang.Math.Abs(this.realTotalOffset) <= 0)
			{
				loopView.cancelFuture();
				loopView.handler.SendEmptyMessage(3000);
			}
			else
			{
				loopView.totalScrollY = loopView.totalScrollY + realOffset;
				loopView.handler.SendEmptyMessage(1000);
				this.realTotalOffset -= this.realOffset;
			}
		}
	}
}
