using UnityEngine;
using System.Collections;

/// <summary>
/// Flickers the attached light on and off at a fixed interval for as long as the object is active.
/// </summary>
[RequireComponent(typeof(Light))]

public class WFX_LightFlicker : MonoBehaviour
{
    public float time = 0.05f;
    private float timer;
    // Deactivating the object stops the coroutine, so it starts again each time the object is enabled.
    void OnEnable()
    {
        timer = time;
        // The coroutine is started by its string name, so renaming Flicker stops it without a
        // compile error.
        StartCoroutine("Flicker");
    }

    IEnumerator Flicker()
    {
        while (true)
        {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;

            // The do-while waits at least one frame per toggle. With time 0.05 at 60 fps (about
            // 0.0167 s a frame), the light toggles every third frame.
            do
            {
                timer -= Time.deltaTime;
                yield return null;
            } while (timer > 0.0f);

            // The timer is reset to the full interval, so any overshoot from the last frame is
            // dropped rather than carried over.
            timer = time;
        }
    }
}
