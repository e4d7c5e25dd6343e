/*
 * Shows any player's profile board: name, flag, map progress, stars per difficulty, level, and
 * icon rows for heroes, pets and items. RunCache must run first to build the lookup tables from
 * Resources, since each row resolves its icon by type through them. ShowProfile fetches a profile
 * from Firebase under ProfileInfo/<id>, or reuses one already fetched, and both paths end in
 * Setup(ProfileInfo), which derived boards also call with local data. It can also capture the
 * screen and pass it to the native share sheet.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardProfileOther : MonoBehaviour
{
    [SerializeField]
    GameObject scene;
    [SerializeField]
    GameObject notice;
    [SerializeField]
    GameObject loading;

    [SerializeField]
    TextMeshPro nameText;

    [SerializeField]
    TextMeshPro countMap;
    [SerializeField]
    TextMeshPro countStartNormal;
    [SerializeField]
    TextMeshPro countStarHard;
    [SerializeField]
    TextMeshPro countStarVeryHard;
    [SerializeField]
    TextMeshPro progressExp;

    [SerializeField]
    SpriteRenderer iconNational;
    [SerializeField]
    protected BoardNational boardNational;

    /// <summary>
    /// Filled once by LoadData; the row setup methods look up every listed type here and throw if
    /// no asset exists for that type.
    /// </summary>
    Dictionary<hero.TypeHero, HeroDatabase> listHeroData = new Dictionary<hero.TypeHero, HeroDatabase>();
    Dictionary<pet.TypePet, PetDatabase> listPetData = new Dictionary<pet.TypePet, PetDatabase>();
    Dictionary<TypeItem, ItemData> listItemData = new Dictionary<TypeItem, ItemData>();

    [SerializeField]
    GameObject heroObjSource;
    [SerializeField]
    Transform heroParent;
    [SerializeField]
    GameObject petObjSource;
    [SerializeField]
    Transform petParent;
    [SerializeField]
    GameObject itemObjSource;
    [SerializeField]
    Transform itemParent;

    [SerializeField]
    ExpPlayer expPlayer;

    [SerializeField]
    GameObject mask;
    [SerializeField]
    GameObject buttonCap;

    /// <summary>
    /// Profiles downloaded by ShowProfile, keyed by player id; entries are never removed, so a
    /// profile shown again is not refetched.
    /// </summary>
    Dictionary<string, ProfileInfo> cache = new Dictionary<string, ProfileInfo>();
    List<GameObject> listHeroObj = new List<GameObject>();
    List<GameObject> listPetObj = new List<GameObject>();
    List<GameObject> listItemObj = new List<GameObject>();

    public void RunCache()
    {
        LoadData();
    }
    private void LoadData()
    {
        // Dictionary.Add throws on a repeated key, so two assets of the same type, or a second
        // RunCache call, throws here.
        HeroDatabase[] listHero = Resources.LoadAll<HeroDatabase>("");
        for (int i = 0; i < listHero.Length; i++)
        {
            listHeroData.Add(listHero[i].typeHero, listHero[i]);
        }

        PetDatabase[] listPet = Resources.LoadAll<PetDatabase>("");
        for (int i = 0; i < listPet.Length; i++)
        {
            listPetData.Add(listPet[i].typePet, listPet[i]);
        }

        ItemData[] listItem = Resources.LoadAll<ItemData>("");
        for (int i = 0; i < listItem.Length; i++)
        {
            listItemData.Add(listItem[i].typeItem, listItem[i]);
        }
    }


    public void ShowProfile(string playerId)
    {
        gameObject.SetActive(true);
        // Both the content and the not-found notice stay hidden until the profile is resolved.
        scene.SetActive(false);
        notice.SetActive(false);
        if (!cache.ContainsKey(playerId))
        {
            string path = "ProfileInfo/" + playerId;
            // The loading indicator is turned off by the download callback.
            loading.SetActive(true);
            if (FirebaseDatabaseManager.Instance != null)
                FirebaseDatabaseManager.Instance.DownloadDatabse(path, Setup);
        }
        else
            Setup(cache[playerId]);
    }

    void Setup(Firebase.Database.DataSnapshot dataSnapshot)
    {
        loading.SetActive(false);
        // A failed download and an empty path both show the notice instead of the content.
        if (dataSnapshot != null && dataSnapshot.Value != null)
        {
            ProfileInfo profileInfo = JsonParse.FromJson<ProfileInfo>(dataSnapshot.GetRawJsonValue());
            // A Firebase snapshot's Key is the last path segment, the player id here, so the entry
            // matches the lookup in ShowProfile.
            cache.Add(dataSnapshot.Key, profileInfo);
            Setup(profileInfo);
        }
        else
            notice.SetActive(true);
    }
    protected void Setup(ProfileInfo profileInfo)
    {
        scene.SetActive(true);
        nameText.text = profileInfo.playerName;
        iconNational.sprite = boardNational.GetIcon(profileInfo.nationalIndex);
        countMap.text = profileInfo.mapCurrent.ToString() + "/" + StaticData.maxMap.ToString();
        countStartNormal.text = profileInfo.starNormal.ToString();
        countStarHard.text = profileInfo.starHard.ToString();
        countStarVeryHard.text = profileInfo.starVeryHard.ToString();
        // The exp text is cleared; the level display is handed to expPlayer.
        progressExp.text = "";

        SetupHero(profileInfo.listHero);
        SetupPet(profileInfo.listPet);
        SetupItem(profileInfo.listItem);
        SetupLevelPlayer(profileInfo.levelPlayer, profileInfo.expExtraPlayer);
    }
    void SetupHero(List<ProfileInfo.Hero> listHero)
    {
        // All pooled objects are hidden first so slots left over from a longer earlier list do not
        // stay visible.
        for (int i = 0; i < listHeroObj.Count; i++)
        {
            listHeroObj[i].SetActive(false);
        }
        float margin = 1.5f;
        for (int i = 0; i < listHero.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listHeroObj, heroObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(heroParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            // Heroes sit in a single row 1.5 units apart, e.g. the fourth at x = 4.5.
            obj.transform.localPosition = new Vector3(i * margin, 0, 0);
            BoardProfile_Character character = obj.GetComponent<BoardProfile_Character>();
            character.Active(listHero[i].isUnlock);
            character.Setup(listHeroData[listHero[i].type].iconHero, listHero[i].level);
        }
    }
    void SetupPet(List<ProfileInfo.Pet> listPet)
    {
        for (int i = 0; i < listPetObj.Count; i++)
        {
            listPetObj[i].SetActive(false);
        }
        Vector2 margin = new Vector2(1.5f, 1.5f);
        for (int i = 0; i < listPet.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listPetObj, petObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(petParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            // Pets fill a grid five wide: index 7 gives column 2, row 1, so (3.0, -1.5).
            obj.transform.localPosition = new Vector3((i % 5) * margin.x, -(i / 5) * margin.y, 0);
            BoardProfile_Character character = obj.GetComponent<BoardProfile_Character>();
            character.Active(listPet[i].isUnlock);
            character.Setup(listPetData[listPet[i].type].icon, listPet[i].level);
        }
    }
    void SetupItem(List<ProfileInfo.Item> listItem)
    {
        for (int i = 0; i < listItemObj.Count; i++)
        {
            listItemObj[i].SetActive(false);
        }
        Vector2 margin = new Vector2(1.3f, 1.5f);
        for (int i = 0; i < listItem.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listItemObj, itemObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(itemParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            // Items use the same five-wide grid with 1.3 across, so index 7 lands at (2.6, -1.5).
            obj.transform.localPosition = new Vector3((i % 5) * margin.x, -(i / 5) * margin.y, 0);
            obj.GetComponent<BoardProfile_Item>().Setup(listItemData[listItem[i].type].iconInGame, listItem[i].count);
        }
    }
    void SetupLevelPlayer(int level, int expExtra)
    {
        expPlayer.Setup(level, expExtra);
    }
    public void ShareScreenShot()
    {
        // The capture button is hidden so it does not appear in the screenshot, and is shown again
        // once the image is taken.
        buttonCap.SetActive(false);

        ScreenShot.TakeScreenShot((Texture2D image) =>
        {
            buttonCap.SetActive(true);

            StartCoroutine(Blink(() =>
            {
                byte[] bytes = image.EncodeToPNG();

                // The file is overwritten on every share.
                string path = Application.persistentDataPath + "/PhotoCache.png";
                File.WriteAllBytes(path, bytes);

                NativeShare.Share("Share Image", path, null, "WINNER PREVIEW", "image/png", true, "Select sharing app");
                mask.SetActive(false);
            }));
        });
    }

    IEnumerator Blink(System.Action action)
    {
        // Flashes the mask for 0.1 seconds, then waits for the end of the frame before running the
        // action.
        mask.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        mask.SetActive(false);
        yield return new WaitForEndOfFrame();
        if (action != null)
            action();
    }
}
