/*
 * Shows a bag of runes: every RuneData asset under Resources is loaded once and grouped by
 * RuneType, then pooled RuneItem tiles are laid out in a two-column grid. Each rune can get two
 * tiles: one for its unequipped copies and one for its equipped copies. RunCache must run before
 * ShowRunes, because ShowRunes reads bagRunes. Selecting a tile fills the detail panel. For
 * unequipped runes it also stores runeData, which Sell hands to the sell popup.
 */
using System.Collections.Generic;
using language;
using rune;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardBag_Rune : MonoBehaviour, ITab
{
	[SerializeField]
	private GameObject runeItemSource;

	private List<GameObject> listRune = new List<GameObject>();

	[SerializeField]
	private Transform listRuneParent;

	[SerializeField]
	private GameObject content;

	[SerializeField]
	private GameObject bg;

	[SerializeField]
	private GameObject notice;

	[SerializeField]
	private GameObject sellObj;

	[SerializeField]
	private GameObject noticeEquiped;

	public Dictionary<RuneType, List<RuneData>> bagRunes = new Dictionary<RuneType, List<RuneData>>();

	private RuneData[] runeDatas;

	[SerializeField]
	private DetailRuneItem detailRuneItem;

	[SerializeField]
	private TextMeshPro costSellText;

	[SerializeField]
	private GameObject tabInfo;

	private RuneItem runeItemSelected;

	private RuneData runeData;

	[SerializeField]
	private PopupSell popupSell;

	public void RunCache()
	{
		LoadRune();
		OnOpenTab();
	}

	private void LoadRune()
	{
		// The lists are only appended to and never cleared, so each extra call to LoadRune adds
		// every asset to bagRunes again.
		runeDatas = Resources.LoadAll<RuneData>("");
		for (int i = 0; i < runeDatas.Length; i++)
		{
			if (!bagRunes.ContainsKey(runeDatas[i].typeRune))
			{
				bagRunes.Add(runeDatas[i].typeRune, new List<RuneData>());
			}
			bagRunes[runeDatas[i].typeRune].Add(runeDatas[i]);
		}
	}

	public void OnOpenTab()
	{
		ShowRunes(RuneType.all);
	}

	public void ShowRunes(RuneType runeType)
	{
		for (int i = 0; i < listRune.Count; i++)
		{
			listRune[i].SetActive(value: false);
		}
		List<RuneData> runes = new List<RuneData>();
		if (runeType != RuneType.all)
		{
			// A type with no loaded rune has no key here, so this lookup throws
			// KeyNotFoundException.
			runes = bagRunes[runeType];
		}
		else
		{
			// The all case casts 0 to Count-1 to RuneType. It therefore needs the loaded types to
			// be consecutive enum values starting at 0.
			for (int j = 0; j < bagRunes.Count; j++)
			{
				runes.AddRange(bagRunes[(RuneType)j]);
			}
		}
		// This clears the old selection so tabInfo hides when nothing is shown. The first tile
		// placed then selects itself.
		SelectRune(null);
		Vector2 cellSize = new Vector2(6f, 2.3f);
		int columns = 2;
		int itemCount = 0;
		float groupOffset = 0f;
		RuneType lastType = RuneType.attack;
		for (int k = 0; k < runes.Count; k++)
		{
			RuneData runeData = runes[k];
			int allUsedRune = runeData.GetAllUsedRune();
			int freeCount = runeData.GetOwnRune() - allUsedRune;
			if (freeCount > 0)
			{
				// A new type starts on a fresh row with a 0.2 gap. For example, after 3 items,
				// itemCount becomes (3/2+1)*2 = 4, which is column 0 of row 2.
				if (k != 0 && runeData.typeRune != lastType)
				{
					if (itemCount % columns != 0)
					{
						itemCount = (itemCount / columns + 1) * columns;
					}
					groupOffset += 0.2f;
				}
				GameObject freeItem = StaticFunc.PoolingObj(listRune, runeItemSource);
				freeItem.SetActive(value: true);
				freeItem.transform.SetParent(listRuneParent);
				// For the tile at itemCount 4 with groupOffset 0.2, x = 0*6 = 0 and y = -2.3*2 -
				// 0.2 = -4.8.
				freeItem.transform.localPosition = new Vector3((float)(itemCount % columns) * cellSize.x, (0f - cellSize.y) * (float)(itemCount / columns) - groupOffset, 0f);
				freeItem.GetComponent<RuneItem>().Setup(runeData, freeCount);
				freeItem.GetComponent<RuneItem>().Equiped = false;
				lastType = runeData.typeRune;
				if (itemCount == 0)
				{
					SelectRune(freeItem.GetComponent<RuneItem>());
				}
				itemCount++;
			}
			// A rune with both free and equipped copies gets a second tile here, which shows the
			// equipped count.
			if (allUsedRune > 0)
			{
				if (k != 0 && runeData.typeRune != lastType)
				{
					if (itemCount % columns != 0)
					{
						itemCount = (itemCount / columns + 1) * columns;
					}
					groupOffset += 0.2f;
				}
				GameObject usedItem = StaticFunc.PoolingObj(listRune, runeItemSource);
				usedItem.SetActive(value: true);
				usedItem.transform.SetParent(listRuneParent);
				usedItem.transform.localPosition = new Vector3((float)(itemCount % columns) * cellSize.x, (0f - cellSize.y) * (float)(itemCount / columns) - groupOffset, 0f);
				usedItem.GetComponent<RuneItem>().Setup(runeData, allUsedRune);
				usedItem.GetComponent<RuneItem>().Equiped = true;
				lastType = runeData.typeRune;
				if (itemCount == 0)
				{
					SelectRune(usedItem.GetComponent<RuneItem>());
				}
				itemCount++;
			}
		}
		notice.SetActive(itemCount == 0);
		Vector3 localScale = content.transform.localScale;
		// With 4 items and offset 0.2, the height is (4*2.3/2 + 1 + 0.2)/0.64 + 2.3 = 11.3625. It
		// is then never less than bg's height.
		localScale.y = ((float)itemCount * cellSize.y / (float)columns + 1f + groupOffset) / 0.64f + cellSize.y;
		localScale.y = Mathf.Max(localScale.y, bg.transform.localScale.y);
		content.transform.localScale = localScale;
		Vector3 localPosition = content.transform.localPosition;
		// A scale of 11.3625 gives y = 5.57581 - 3.636 = 1.93981.
		localPosition.y = 5.57581f - 0.32f * content.transform.localScale.y;
		content.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Passing null deselects the current tile and hides tabInfo.
	/// </summary>
	public void SelectRune(RuneItem runeItem)
	{
		tabInfo.SetActive(runeItem != null);
		if (runeItemSelected != null)
		{
			runeItemSelected.Selected(selected: false);
		}
		runeItemSelected = runeItem;
		if (runeItem != null)
		{
			runeItem.Selected(selected: true);
			detailRuneItem.Setup(runeItem.runeData);
			sellObj.SetActive(!runeItem.Equiped);
			noticeEquiped.SetActive(runeItem.Equiped);
			// runeData changes only for unequipped tiles. Selecting an equipped tile keeps the
			// earlier runeData and hides sellObj.
			if (!runeItem.Equiped)
			{
				runeData = runeItem.runeData;
				costSellText.text = LanguageManager.GetText("price") + "\t<sprite=0> " + runeItem.runeData.costSell.ToString().ForceColor(Color.green);
			}
		}
	}

	public void Sell()
	{
		// Unity's bool conversion is false for a null or destroyed RuneData, so in that case no
		// popup opens.
		if ((bool)runeData)
		{
			popupSell.gameObject.SetActive(value: true);
			popupSell.Setup(runeData);
		}
	}
}
