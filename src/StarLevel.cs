/*
 * Shows the star flag for one level of a map and animates newly earned stars. Setup shows the flag
 * only for the highest level with stars, or for level 1 of an already passed map, and only if the
 * next two levels have none. It then starts SetupControl. That coroutine compares against the star
 * count saved on the previous visit, shows the old stars at once and reveals the extra ones after
 * two seconds.
 */
using System.Collections;
using UnityEngine;

public class StarLevel : MonoBehaviour
{
    [SerializeField] private int level;
    [SerializeField] private GameObject[] stars;

    public void Setup(int map)
    {
        int countStar = StaticData.GetStarOfMap(map, level);
        int countStarOfNextLevel = StaticData.GetStarOfMap(map, level + 1);
        int countStarOfNextLevel2 = StaticData.GetStarOfMap(map, level + 2);

        bool active = (countStar > 0 || (level == 1 && StaticData.mapCurrent > map)) && countStarOfNextLevel == 0 &&
                      countStarOfNextLevel2 == 0;
        gameObject.SetActive(active);

        if (active)
            StartCoroutine(SetupControl(countStar, map));
    }

    private IEnumerator SetupControl(int countStar, int map)
    {
        int countOldStar = SavePrefs.GetInt("OldStarsOfMap" + map + "Level" + level, 0);
        // The new count is saved before the reveal, so the same stars animate only once. With 1
        // old and 3 new stars, one star shows at once, then after 2 s stars 2 and 3 appear 0.2 s
        // apart, each with a sound.
        SavePrefs.SetInt("OldStarsOfMap" + map + "Level" + level, countStar);

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < countOldStar);
            // Animators are disabled so stars earned earlier appear without replaying their
            // animation.
            stars[i].GetComponent<Animator>().enabled = false;
        }

        if (countStar > countOldStar)
        {
            yield return new WaitForSeconds(2f);

            for (int i = countOldStar; i < countStar; i++)
            {
                stars[i].SetActive(true);
                stars[i].GetComponent<Animator>().enabled = true;

                AudioManager.PlaySoundStatic("OpenStar");
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
