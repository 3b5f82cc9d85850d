// Stand-in for the ad service: it receives the game's ad messages and logs them. No ad is shown.
using UnityEngine;

public class AdService : MonoBehaviour
{
    void ShowBanner() { Debug.Log("ad: ShowBanner"); }
    void ShowInter() { Debug.Log("ad: ShowInter"); }
    void ShowVideo() { Debug.Log("ad: ShowVideo"); }
}
