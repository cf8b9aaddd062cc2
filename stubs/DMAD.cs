// Stand-in for the DMAdBox ad service: it shows no ad, it only says that one was asked for.
namespace DMAdBox
{
    public class DMAD
    {
        public static DMAD Instance { get; } = new DMAD();

        public void ShowInterstitial(string placement) =>
            UnityEngine.Engine.say("ad: interstitial asked for at " + placement + ", none shown");
    }
}
