/*
 * Broadcast receiver that forwards the battery level from battery-changed intents to the callback
 * given at construction; other actions are ignored, and nothing is called when the callback is
 * null.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;

namespace LORDAVIO.Client.Android
{
    public class BatteryReceiver : BroadcastReceiver
    {
        private Action<int> batteryChangeCallback;
        public BatteryReceiver(Action<int> batteryChangeCallback)
        {
            this.batteryChangeCallback = batteryChangeCallback;
        }
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == Intent.ActionBatteryChanged)
            {
                // A missing level extra is reported as 0.
                int batteryLevel = intent.GetIntExtra("level", 0);
                batteryChangeCallback?.Invoke(batteryLevel);
            }
        }
    }
}
