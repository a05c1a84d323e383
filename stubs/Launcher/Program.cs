// Switches the device on (the app's receivers get the boot broadcast) and starts the app as Android
// does, then keeps the device on and prints its screen log until standard input ends (a typed line
// answers the alert on the screen) or the process is stopped.
using Android.App;
using Launcher;

await AppLauncher.StartAsync(afterBoot: true);
AndroidDevice.ReadInput();
