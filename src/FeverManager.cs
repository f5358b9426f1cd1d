using UnityEngine;

/// <summary>
/// Shows the fever effect when a fever starts and hides it once GM.FeverIng is false again.
/// </summary>
public class FeverManager : MonoBehaviour
{
    public static bool feverStart;

    public GameObject feverEft;

    void Update()
    {
        if (feverStart)
        {
            feverStart = false;
            feverEft.SetActive(true);
        }
        else if (feverEft.activeSelf && !GM.FeverIng)
        {
            feverEft.SetActive(false);
        }
    }
}
