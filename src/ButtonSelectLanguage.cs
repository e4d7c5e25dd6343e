/*
 * A language choice button; Select shows avatar sprite 1 when chosen and 0 otherwise.
 */
using UnityEngine;

public class ButtonSelectLanguage : MonoBehaviour
{
    [language.Language]
    public string language;

    [SerializeField] UIButton.ButtonAvatar buttonAvatar = null;

    public void Select(bool select)
    {
        buttonAvatar.SetSprite(select ? 1 : 0);
    }
}
