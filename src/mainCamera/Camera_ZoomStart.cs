/*
 * Plays the opening camera zoom-out: it sets the game state to free, starts zoomed in to two
 * thirds of the set size, waits for startZoom, then widens back while keeping the camera inside
 * the map, and finally waits for nextStep before setting the state to playing. Both flags start
 * true, so the sequence runs straight through unless another component clears them first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace mainCamera
{
    public class Camera_ZoomStart : MonoBehaviour
    {
        [SerializeField] Camera cameraView;
        Camera_Control camera_Control;

        [HideInInspector]
        public bool nextStep = true;
        [HideInInspector]
        public bool startZoom = true; 

        float sizeCam;

        Coroutine actionStartControl;

        void Awake()
        {
            camera_Control = GetComponent<Camera_Control>();
        }

        void Start()
        {
            CameraActionStartGame();
        }

        public void CameraActionStartGame()
        {
            actionStartControl = StartCoroutine(ActionControl());
        }

        public void StopActionStartGame()
        {
            if (actionStartControl != null)
            {
                StopCoroutine(actionStartControl);
            }
        }

        IEnumerator ActionControl()
        {  
            yield return new WaitForEndOfFrame();
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free; 
            sizeCam = cameraView.orthographicSize;
            // A size of 6 becomes 4 here and is later widened back to 6.
            cameraView.orthographicSize = sizeCam / 1.5f;
            yield return new WaitUntil(()=>startZoom);
            Camera_Sub.Instance.onStartZoom?.Invoke();
            float speed = 1;
            yield return new WaitForSeconds(1f);
            while (cameraView.orthographicSize < sizeCam)
            {
                cameraView.orthographicSize = Mathf.MoveTowards(cameraView.orthographicSize, sizeCam, Time.deltaTime * speed);
                transform.position = camera_Control.GetPosInMap(transform.position);
                // Speed starts at 1 unit per second and is divided by 1.01 each frame, reaching
                // its floor of 0.1 after about 232 frames.
                speed /= 1.01f;
                if (speed < 0.1f)
                {
                    speed = 0.1f;
                }
                yield return null;
            }
            yield return new WaitUntil(() => nextStep);
            yield return new WaitForSeconds(1f);
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        }
    }
}
