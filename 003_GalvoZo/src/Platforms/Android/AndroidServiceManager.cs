/*
 * Static switch that starts or stops the service through whatever activity is stored in
 * MainActivity. Until that activity is set, both calls return at once and IsRunning keeps its
 * value.
 */
namespace GalvoZo.Platforms.Android;
public class AndroidServiceManager
{
    public static MainActivity? MainActivity { get; set; }
    public static bool IsRunning { get; set; }

    public static void StartMyService()
    {
        if (MainActivity is null)
            return;

        MainActivity.StartMyService();
        IsRunning = true;
    }

    public static void StopMyService()
    {
        if (MainActivity is null)
            return;

        MainActivity.StopMyService();
        IsRunning = false;
    }
}
