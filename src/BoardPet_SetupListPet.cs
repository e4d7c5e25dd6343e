/*
 * Loads every pet asset from Resources, sorts them by pet type, and pairs them by index with the
 * serialized pet slots. Slots past the end of the loaded assets are set up with null.
 */
using UnityEngine;
using pet;
using System.Linq;

public class BoardPet_SetupListPet : MonoBehaviour
{
    [SerializeField] PetItem[] petItems = null;
    PetDatabase[] petDatabases;

    public void RunCache()
    {
        LoadData();
        Setup();
    }

    void LoadData()
    {
        petDatabases = Resources.LoadAll<PetDatabase>("").OrderBy(x => x.typePet).ToArray();
    }

    public PetItem petItemUsed
    {
        get
        {
            for (int i = 0; i < petItems.Length; i++)
            {
                // The first slot whose paired asset is marked used wins. Only indexes covered by
                // both arrays are checked, and null means none matched.
                if (i < petDatabases.Length && petDatabases[i].isUsed) return petItems[i];
            }

            return null;
        }
    }

    void Setup()
    {
        for (int i = 0; i < petItems.Length; i++)
        {
            if (i < petDatabases.Length)
            {
                petItems[i].Setup(petDatabases[i]);
            }
            else
            {
                petItems[i].Setup(null);
            }
        }
    }
}
