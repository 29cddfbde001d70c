using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Sits on a full-screen Image and fades it in to opaque or out to clear.
/// </summary>
public class Fader : MonoBehaviour
{
    public static Fader Instance;

    void Awake()
    {
        Instance = this;
    }

    public void FadeIn(float time)
    {
        StartCoroutine(Fade(1f, time));
    }

    public void FadeOut(float time)
    {
        StartCoroutine(Fade(0f, time));
    }

    IEnumerator Fade(float alpha, float time)
    {
        Image image = gameObject.GetComponent<Image>();
        Color color = image.color;
        float start = color.a;
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            color.a = Mathf.Lerp(start, alpha, t / time);
            image.color = color;
            yield return null;
        }
        color.a = alpha;
        image.color = color;
    }
}
