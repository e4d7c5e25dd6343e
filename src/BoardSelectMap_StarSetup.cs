using UnityEngine;
/// <summary>
/// Setup số lượng sao đã đạt được của map
/// </summary>
public class BoardSelectMap_StarSetup : MonoBehaviour
{
    [SerializeField] private GameObject[] stars;
    public void Setup(int level, int map)
    {
        //Lấy thông tin lưu sao đạt được
        int star = StaticData.GetStarOfMap(map, level);
        //Hiển thị số sao đạt đc
        for (int i = 0; i < stars.Length; i++)
        {
            // Star objects are turned on in array order, so with 2 stars the first two show; a
            // value above the array length shows them all.
            stars[i].SetActive(i < star);
        }
    }
}
