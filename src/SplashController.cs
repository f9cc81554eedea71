/*
 * Plays a timed splash sequence in which elapsed time fades the first image in and out with its
 * sound, then the second, and at 8.5 seconds loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashController : MonoBehaviour
{
    public CanvasGroup img1;
    public CanvasGroup img2;
    public AudioSource as1;
    public AudioSource as2;
    public float progress;

    // Use this for initialization
    void Start()
    {
        Screen.SetResolution(814, 458, false);
    }

    // Update is called once per frame
    void Update()
    {
        progress += Time.deltaTime;
        // Both alphas are reset every frame, so only the current window shows; at progress 1.0,
        // img1.alpha is 0.5.
        img1.alpha = 0;
        img2.alpha = 0;
        if (progress >= 0.5f && progress < 1.5f)
        {
            img1.alpha = progress - 0.5f;
            if (!as1.isPlaying) as1.Play();
        }
        if (progress >= 1.5f && progress < 3) img1.alpha = 1;
        // Fades out: at progress 3.25, alpha is 4 - 3.25 = 0.75.
        if (progress >= 3 && progress < 4) img1.alpha = Mathf.Abs(4 - progress);
        if (progress >= 4.5f && progress < 5.5f)
        {
            img2.alpha = progress - 4.5f;
            if (!as2.isPlaying) as2.Play();
        }
        if (progress >= 5.5f && progress < 7) img2.alpha = 1;
        if (progress >= 7 && progress < 8) img2.alpha = Mathf.Abs(8 - progress);

        if (progress >= 8.5f) Application.LoadLevel("scene");
    }

}
