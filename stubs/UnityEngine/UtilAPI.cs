// Stand-in for the app's Android ad layer, the Java class com.util.UtilAPI, which is not in the repo. It shows no ad:
// it prints what was asked. It makes up no ad result; results come only from the host's typed command "ad ID,FLAG".
namespace com.util
{
    public class UtilAPI
    {
        static readonly UtilAPI instance = new UtilAPI();

        public static UtilAPI Instance() { return instance; }

        public int ShowAD(int id)
        {
            System.Console.WriteLine("[ad] show " + id);
            return 0;
        }

        public int HideAD(int id)
        {
            System.Console.WriteLine("[ad] hide " + id);
            return 0;
        }

        /// <summary>0: the ad layer has no exit ad of its own, so the game opens its exit dialog.</summary>
        public int ExitGame() { return 0; }
    }
}
