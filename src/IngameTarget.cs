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

	private List<int> targIndexes = new List<int>();

	public Text[] LcSummaryTexts;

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
		int num = 0;
		for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
		{
			if (WinConditions.instance.targetData[i] <= 0)
			{
				continue;
			}
			GameObject gameObject = Instantiate(myTile);
			gameObject.name = "Tile" + i;
			gameObject.transform.parent = transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.SetActive(true);
			gameObject.transform.localPosition = myTile.transform.localPosition + transform.up * (num * 100);
			gameObject.GetComponentInChildren<Text>().text = WinConditions.instance.targetData[i] + string.Empty;
			myTiles.Add(gameObject);
			Debug.Log("val" + num);
			if (num < LcSummaryTexts.Length && LcSummaryTexts[num] != null)
			{
				LcSummaryTexts[num].text = detialsTxts[i];
			}
			num++;
			targIndexes.Add(i);
			gameObject.GetComponent<Image>().overrideSprite = imgs[i];
			gameObject.GetComponentInChildren<RawImage>().transform.localScale = Vector3.zero;
		}
	}

	public void UpdateStatus()
	{
		int num = 0;
		for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
		{
			if (i != targIndexes[num])
			{
				continue;
			}
			myTiles[num].GetComponentInChildren<Text>().text = WinConditions.instance.targetData[targIndexes[num]] + string.Empty;
			if (WinConditions.instance.targetData[targIndexes[num]] <= 0)
			{
				myTiles[num].GetComponentInChildren<RawImage>().transform.localScale = Vector3.one;
			}
			if (num < targIndexes.Count - 1)
			{
				num++;
			}
		}
	}

	private void HideTargPanel()
	{
		iTween.Stop(gameObject);
		transform.localPosition = new Vector3(150f, 0f, 0f);
	}

	private void ShowTargetPanel()
	{
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("x", -25, "time", 0.5f, "islocal", true));
	}
}
