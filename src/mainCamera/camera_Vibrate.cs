/*
 * Shakes a camera by moving its child object to random local offsets each frame for a given time,
 * then recentres it.
 */
using System.Collections;
using UnityEngine;

namespace mainCamera
{
    public class Camera_Vibrate : MonoBehaviour
    {
        [SerializeField]
        GameObject cameraObj;

        [SerializeField]
        float power = .1f;

        public void Vibrate(float time)
        {
            StartCoroutine(VibrateControl(time));
        }

        IEnumerator VibrateControl(float time)
        {
            // Each frame picks x and y in [-power, power] and subtracts the frame time until none
            // is left. The object is then reset to zero.
            float t = time; while (t > 0)
            {
                cameraObj.transform.localPosition = new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0);
                t -= Time.deltaTime;
                yield return null;
            }
            cameraObj.transform.localPosition = Vector3.zero;
        }

    }
}
