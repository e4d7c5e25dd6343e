using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class BoardStar : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro countStarNormalText;
    [SerializeField]
    private TextMeshPro countStarHardText;
    [SerializeField]
    private TextMeshPro countStarVeryHardText;

    //
    //return the board of stars when enter game again
    public void OnOpenBoard()
    {
        Setup();
    }
    //
    //return the board of stars when enter game again
    private void Setup()
    {
        // Difficulties are numbered 1 to 3 here: 1 is normal, 2 hard and 3 very hard, matching the
        // three text fields.
        countStarNormalText.text = StaticData.GetStars(1).ToString();
        countStarHardText.text = StaticData.GetStars(2).ToString();
        countStarVeryHardText.text = StaticData.GetStars(3).ToString();
    }
}
