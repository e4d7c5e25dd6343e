/*
 * Sizes the board sprite in proportion to the grid. Example: x 5 and y 2 with offsets 1 and 0.7
 * give a 5 by 1.4 size.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_SetupBoard : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer boardSpriteRenderer;
        [SerializeField] private float offsetX;
        [SerializeField] private float offsetY;
        public void SetSize(int x, int y)
        {
            boardSpriteRenderer.size = new Vector2(x * offsetX, y * offsetY);
        }
    }
}
