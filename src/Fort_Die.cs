/*
 * Plays the fort's death as a coroutine. It shakes the camera and disables every TowerLand in the
 * scene, waits 2.5 s and shows the death effect, then waits 1.5 s more. After that it swaps to the
 * dead skin, sets the game's healthy count to zero, and sells and hides all those towers.
 */
using System.Collections;
using UnityEngine;
using towerLand;

public class Fort_Die : MonoBehaviour
{
    private Fort_Control fort_Control;
    [SerializeField] private GameObject effDie;

    private void Awake()
    {
        fort_Control = GetComponent<Fort_Control>();
    }

    public void Die()
    {
        StartCoroutine(IEDie());
    }

    IEnumerator IEDie()
    {
        TowerLand[] towerLands = FindObjectsOfType<TowerLand>();

        mainCamera.Camera_Sub.Instance.Vibrate(4);
        for (int i = 0; i < towerLands.Length; i++)
        {
            towerLands[i].DisableTower(10, -1);
        }
        yield return new WaitForSeconds(2.5f);
        effDie.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        fort_Control.SetSkin(Fort_Display.Skin.die);
        this.gamePlay_Control().Healthy = 0;
        for (int i = 0; i < towerLands.Length; i++)
        {
            towerLands[i].SellTower();
            towerLands[i].gameObject.SetActive(false);
        }
    }
}
