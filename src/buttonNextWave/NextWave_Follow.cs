/*
 * Keeps a next-wave marker on the UI camera over the on-screen spot of a world target, clamped
 * inside the settings bounds, and runs a countdown while the game is playing or free. FollowTarget
 * places the marker at once and resets the timer. After that, each Update moves it through the
 * Rigidbody2D, drives the fill shader, turns the remaining fraction into a bonus for
 * NextWave_Control and, if fill was requested, hides it after timeLife and fires the shared onOff
 * callback. Cameras, bounds and timings all come from the NextWaveSettings singleton.
 */
using UnityEngine;
namespace buttonNextWave
{
    public class NextWave_Follow : MonoBehaviour
    {
        [SerializeField] private GameObject arrow;
        [SerializeField] private Renderer filledRenderer;
        private Vector3 posTarget;
        /// <summary>
        /// When true, t starts at zero and the marker later hides itself. When false, t starts at
        /// timeFilled, so percent begins at 0 and the marker never hides itself.
        /// </summary>
        private bool fill;
        private Rigidbody2D rigid;
        private NextWave_Control control;
        private NextWaveSettings settings => NextWaveSettings.Instance;
        private GamePlay_Control gamePlay => this.gamePlay_Control();
        private Bounds bounds => settings.bounds;
        private Camera cameraView => settings.cameraView;
        private Camera cameraUI => settings.cameraUI;
        private float timeFilled => settings.timeFilled;
        private float timeLife => settings.timeLife;
        /// <summary>
        /// Reads and writes the single callback held by the settings singleton, not a per-marker
        /// one.
        /// </summary>
        private System.Action onOff { get => settings.onOff; set => settings.onOff = value; }
        public void FollowTarget(Vector3 posTarget, bool fill)
        {
            this.posTarget = posTarget;
            this.posTarget.z = 1;
            this.fill = fill;
            if (fill)
                t = 0;
            else t = timeFilled;
            // Projects from world to screen through the view camera, then back to world through
            // the UI camera, so the marker sits over the target on the UI layer.
            Vector3 pos = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
            pos.z = 1;
            Vector3 located = GetPosInBound(pos);
            // Sets the transform directly so the marker jumps there at once. SetFollow then
            // continues through MovePosition.
            this.transform.position = located;
            SetFollow();
        }
        public void FollowTarget(Vector3 posTarget)
        {
            FollowTarget(posTarget, true);
        }
        void Awake()
        {
            control = GetComponent<NextWave_Control>();
            rigid = GetComponent<Rigidbody2D>();
        }
        void Update()
        {
            // In any other game state, the marker and its timer freeze where they are.
            if (gamePlay.gameState == GamePlay_GameState.GameState.playing || gamePlay.gameState == GamePlay_GameState.GameState.free)
            {
                SetFollow();
                t += Time.deltaTime;
            }
        }
        public float Percent => percent;
        public int Bonus => bonus;
        private void SetFollow()
        {
            Vector3 pos = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
            pos.z = 1;
            Vector3 located = GetPosInBound(pos);
            rigid.MovePosition(located);

            arrow.LookAt(pos);
            // The arrow shows only when the projected target is more than 0.5 units from the
            // marker, for example when clamping holds the marker at the edge of the bounds.
            arrow.SetActive( Vector2.Distance(pos, this.transform.position) > 0.5f );
            // Example: with timeFilled 10 and t 3, percent is 0.7. Once t passes timeFilled,
            // percent turns negative: the shader keeps its last value, but the bonus still falls
            // to 3.
            percent = 1 - (t / timeFilled);
            if (percent >= 0)
                filledRenderer.material.SetFloat("_Fillpercentage", percent);
            bonus = GetBonus(percent);
            control.SetBonusDisplay((int)bonus);
            // With fill false, nothing here hides the object, however large t grows.
            if (t > timeLife)
            {
                if (fill)
                {
                    if (onOff != null)
                        onOff();
                    this.gameObject.SetActive(false);
                }
            }
        }
        float percent;
        int bonus;
        /// <summary>
        /// The thresholds are strict. Exactly 0.8 gives 50, exactly 0.2 gives 3, and any negative
        /// percent gives 3.
        /// </summary>
        private int GetBonus(float percent)
        {
            int bonus = 3;
            if (percent > 0.8f)
                bonus = 100;
            else if (percent > 0.5f)
                bonus = 50;
            else if (percent > 0.2f)
                bonus = 20;
            return bonus;
        }
        /// <summary>
        /// Clamps only x and y to the bounds box and leaves z as passed. Example: with center x 0
        /// and extents.x 5, x 7 becomes 5.
        /// </summary>
        public Vector3 GetPosInBound(Vector3 position)
        {
            if (position.y > bounds.center.y + bounds.extents.y)
                position.y = bounds.center.y + bounds.extents.y;
            if (position.y < bounds.center.y - bounds.extents.y)
                position.y = bounds.center.y - bounds.extents.y;
            if (position.x > bounds.center.x + bounds.extents.x)
                position.x = bounds.center.x + bounds.extents.x;
            if (position.x < bounds.center.x - bounds.extents.x)
                position.x = bounds.center.x - bounds.extents.x;
            return position;
        }
        /// <summary>
        /// Seconds since FollowTarget, advanced only while the state is playing or free.
        /// </summary>
        float t;
    }
}
