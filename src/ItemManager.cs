/*
 * At start, shows or hides this object according to GameSetup.openItem.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	void Start () {
        Active = GameSetup.openItem;
    }

	public bool Active
    {
        set => gameObject.SetActive(value);
    }
}
