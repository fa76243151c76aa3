// Starts the Android stand-in device with 011's MyApplication and its MainLauncher activity (SplashActivity)
// on a files folder (the first argument, else ./device-data), and hands it the commands typed on standard input.
using System.IO;

var dataDir = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "device-data");
var device = new Android.Device.AndroidDevice(dataDir);
device.Start(typeof(LORDAVIO.Client.Android.MyApplication).Assembly);
device.Run(Console.In, Console.Out);
