using UnityEngine;

/// <summary>
/// The second fever effect, shown on fever2Start and hidden on fever2End.
/// </summary>
public class FeverMgr2 : MonoBehaviour
{
    public static bool fever2Start;
    public static bool fever2End;

    public GameObject feverEft2;

    void Update()
    {
        if (fever2Start)
        {
            fever2Start = false;
            feverEft2.SetActive(true);
        }
        if (fever2End)
        {
            fever2End = false;
            feverEft2.SetActive(false);
        }
    }
}
