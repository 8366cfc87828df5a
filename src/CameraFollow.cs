using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the starting offset between the camera and the car, and applies it each frame while the
/// camera_follow setting is 1.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    Vector3 offset;

    public GameObject car;
    // Start is called before the first frame update
    void Start()
    {
        offset = car.transform.position - transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("camera_follow")==1)
        follow();
    }


    void follow()
    {
        Vector3 camera = transform.position;
        Vector3 car_ = car.transform.position - offset;

        // The step is clamped to 1, so at 50 fps or lower (0.02 s a frame or more) the camera
        // snaps straight to the target. At 60 fps it covers about 83% of the gap.
        transform.position = Vector3.Lerp(camera, car_, Time.deltaTime * 50f);
    }
}
