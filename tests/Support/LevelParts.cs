using mainCamera;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// What both level scenes hold, Level/LevelScene (the GamePlay scene with map, towers and
    /// units) and LevelEnd/LevelTest (the level controller with its boards): the "main" and "ui"
    /// cameras and the GamePlay object's display.
    /// </summary>
    public abstract class LevelParts : GameTest
    {
        /// <summary>
        /// A camera CameraManager finds by name; the main one with its parts: drag (map bounds
        /// 40 x 20 around (0, 0)), pinch zoom (down to size 2), shake and colour.
        /// </summary>
        protected static Camera LevelCamera(string name, Vector3 position, bool main)
        {
            GameObject go = new GameObject(name + " camera");
            go.SetActive(false);
            go.transform.position = position;
            Camera camera = go.AddComponent<Camera>();
            go.AddComponent<CameraManager>().nameCamera = name;
            if (main)
            {
                go.tag = "MainCamera";
                Camera_Move move = go.AddComponent<Camera_Move>();
                move.cameraView = camera;
                Set(move, "bounds", new Bounds(Vector3.zero, new Vector3(40, 20)));
                Camera_Zoom zoom = go.AddComponent<Camera_Zoom>();
                Set(zoom, "cameraView", camera);
                Set(zoom, "zoomSize", new ZoomSize { min = 2 });
                Set(go.AddComponent<Camera_Vibrate>(), "cameraObj", Child(camera, "shake"));
                Set(go.AddComponent<Camera_SetColor>(), "cameraView", camera);
                go.AddComponent<Camera_Control>();
                go.AddComponent<Camera_Sub>();
            }
            go.SetActive(true);
            return camera;
        }

        /// <summary>
        /// The GamePlay object's display: the lives, gold, waves, enemies and map counts, the
        /// animators, the hints and the waves counter's three looks.
        /// </summary>
        protected static GamePlay_Display Display(GameObject gamePlay)
        {
            GamePlay_Display display = gamePlay.AddComponent<GamePlay_Display>();
            foreach (string count in new[] { "Healthy", "Money", "Waves", "Enemies", "Map" })
                Set(display, "textCount" + count, Text(gamePlay.transform, count.ToLowerInvariant()));
            foreach (string hint in new[] { "hintNextWaveObj", "final", "sosObj" })
                Set(display, hint, Child(gamePlay.transform, hint, false));
            foreach (string animator in new[] { "animatorUI", "animHealthy", "animMoney" })
                Set(display, animator, Child(gamePlay.transform, animator).AddComponent<Animator>());
            Set(display, "bgWaves", Avatar(gamePlay.transform, "bgWaves", "0", "1", "2"));
            return display;
        }
    }
}
