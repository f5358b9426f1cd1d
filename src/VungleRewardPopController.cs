using UnityEngine;

/// <summary>
/// Shows the reward pop-up inside the mouse-caught pop-up when MouseGetVungleOn is raised.
/// </summary>
public class VungleRewardPopController : MonoBehaviour
{
    public static bool MouseGetVungleOn;

    public GameObject rewardPop;

    void Update()
    {
        if (MouseGetVungleOn)
        {
            MouseGetVungleOn = false;
            rewardPop.SetActive(true);
        }
    }
}
