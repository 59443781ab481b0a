/*
 * Shows the level's target counts as a side panel of tiles. CreateGivenTargets makes one tile per
 * positive entry in WinConditions.targetData, records its target index and fills the
 * level-complete summary labels. UpdateStatus refreshes each tile's count and reveals its RawImage
 * once the count reaches zero. The panel slides in on lights-on and back out on lights-off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IngameTarget : MonoBehaviour
{
	public static IngameTarget instance;

	public GameObject myTile;

	public Sprite[] imgs;

	private Vector3 orgPos;

	private List<GameObject> myTiles = new List<GameObject>();

	/// <summary>
	/// Parallel to myTiles: tile k shows targetData[targIndexes[k]].
	/// </summary>
	private List<int> targIndexes = new List<int>();

	public Text[] LcSummaryTexts;

	/// <summary>
	/// Indexed by target index, as is imgs, so both need an entry for every targetData slot that
	/// can be positive.
	/// </summary>
	private string[] detialsTxts = new string[12]
	{
		"Fluoride Treatment",
		"Froth in Mouth",
		"Food debris removed",
		"Ice Cube Treatment",
		"Tooth Cleaning",
		"Cracked Tooth",
		"Cured Injuries",
		"Mouth Disinfection",
		"Advanced Floss Treatment",
		"Dental Extraction",
		"Plaque Removal",
		"Mouth Ulcer Treatment"
	};

	private void Awake()
	{
		instance = this;
		orgPos = transform.localPosition;
		HideTargPanel();
	}

	private void OnEnable()
	{
		LevelsManager.lightsOnEvent += ShowTargetPanel;
		LevelsManager.lightsOffEvent += HideTargPanel;
	}

	private void OnDisable()
	{
		LevelsManager.lightsOnEvent -= ShowTargetPanel;
		LevelsManager.lightsOffEvent -= HideTargPanel;
	}

	public void CreateGivenTargets()
	{
		int tileIndex = 0;
		for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
		{
			if (WinConditions.instance.targetData[i] <= 0)
			{
				continue;
			}
			GameObject tile = Instantiate(myTile);
			tile.name = "Tile" + i;
			tile.transform.parent = transform;
			tile.transform.localScale = Vector3.one;
			tile.SetActive(true);
			// Stacks tiles 100 units apart along the panel's up direction, in creation order.
			tile.transform.localPosition = myTile.transform.localPosition + transform.up * (tileIndex * 100);
			tile.GetComponentInChildren<Text>().text = WinConditions.instance.targetData[i] + string.Empty;
			myTiles.Add(tile);
			Debug.Log("val" + tileIndex);
			if (tileIndex < LcSummaryTexts.Length && LcSummaryTexts[tileIndex] != null)
			{
				LcSummaryTexts[tileIndex].text = detialsTxts[i];
			}
			tileIndex++;
			targIndexes.Add(i);
			tile.GetComponent<Image>().overrideSprite = imgs[i];
			// The RawImage stays at zero scale until UpdateStatus finds the count at zero.
			tile.GetComponentInChildren<RawImage>().transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// With targetData {0,3,0,2}, targIndexes is [1,3]: i=0 and i=2 are skipped, i=1 updates tile 0
	/// and i=3 updates tile 1. CreateGivenTargets must have made at least one tile first.
	/// </summary>
	public void UpdateStatus()
	{
		int tileIndex = 0;
		for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
		{
			if (i != targIndexes[tileIndex])
			{
				continue;
			}
			myTiles[tileIndex].GetComponentInChildren<Text>().text = WinConditions.instance.targetData[targIndexes[tileIndex]] + string.Empty;
			if (WinConditions.instance.targetData[targIndexes[tileIndex]] <= 0)
			{
				myTiles[tileIndex].GetComponentInChildren<RawImage>().transform.localScale = Vector3.one;
			}
			// Holds at the last tile so targIndexes[tileIndex] stays in range for the remaining i.
			if (tileIndex < targIndexes.Count - 1)
			{
				tileIndex++;
			}
		}
	}

	private void HideTargPanel()
	{
		iTween.Stop(gameObject);
		// The panel hides at local x 150 and ShowTargetPanel tweens it to x -25; stopping running
		// tweens first keeps a show and a hide from overlapping.
		transform.localPosition = new Vector3(150f, 0f, 0f);
	}

	private void ShowTargetPanel()
	{
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("x", -25, "time", 0.5f, "islocal", true));
	}
}
