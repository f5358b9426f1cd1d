using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Once ToEnd is set, fades out for fadeTime seconds, then loads the next scene by build index,
/// once.
/// </summary>
public class AutoFadeAlternative : MonoBehaviour
{
    public bool ToEnd;
    public float fadeTime = 1f;

    float fadeCount;
    bool loading;

    void Update()
    {
        if (ToEnd && !loading)
        {
            fadeCount += Time.deltaTime;
            if (fadeCount >= fadeTime)
            {
                loading = true;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }
}
