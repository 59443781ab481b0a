/*
 * Manages the scene's tool objects, their saved lock flags and which tools the current level
 * shows. Awake fills the static list and loads the lock flags from PlayerPrefs, seeding them on
 * the first run, then copies each flag into that tool's isLock. Start lays out the level's tools
 * unless the level is a micro level. UnlockTool reads the stored array again, sets one entry to 1,
 * saves it and reapplies every flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolsManager : MonoBehaviour {
	public GameObject[] allTools;
	public GameObject[] toShow;
	public static ToolsManager instance;
	public static List<GameObject> toolsList = new List<GameObject>();

	public int[] itemsRequired=new int[6]{0,1,2,3,4,5};

	int[] unlockToolStatus;
	/// <summary>
	/// Seed values are indexed like allTools; there are 15, so on a first run allTools can hold at
	/// most 15 tools.
	/// </summary>
	int[] initialToolStatus = new int[]{1,0,1,1,0,0,1,0,1,1,0,1,1,1,0};

	void Awake () {
		instance=this;
		toolsList.Clear();
		for(int i=0;i<allTools.Length;i++){
			toolsList.Add(allTools[i]);
		}
		SetToolsLockStatus();
	}
	
	void SetToolsLockStatus(){
		Debug.Log("SetToolsLockStatus "+PlayerPrefs.HasKey("ToolsStatus"));
		if(!PlayerPrefs.HasKey("ToolsStatus")){
			unlockToolStatus=new int[allTools.Length];
			for(int i=0;i<allTools.Length;i++){
				unlockToolStatus[i]=initialToolStatus[i];
			}
			PlayerPrefsX.SetIntArray("ToolsStatus",unlockToolStatus);
		}
		else{
			unlockToolStatus=PlayerPrefsX.GetIntArray("ToolsStatus");
		}
		for(int i=0;i<allTools.Length;i++){
			allTools[i].GetComponent<DragObjectBase>().isLock=unlockToolStatus[i];
		}
	}

	public void UnlockTool(int toolIndex){
		unlockToolStatus=PlayerPrefsX.GetIntArray("ToolsStatus");
		Debug.Log("UnlockTool "+toolIndex+"--"+unlockToolStatus.Length);
		unlockToolStatus[toolIndex]=1;
		PlayerPrefsX.SetIntArray("ToolsStatus",unlockToolStatus);
		for(int i=0;i<allTools.Length;i++){
			allTools[i].GetComponent<DragObjectBase>().isLock=unlockToolStatus[i];
		}
	}

	void Start () {
		if(!LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel)
			ShowTools();
	}

	public void ShowTools(){

		itemsRequired =LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].tools; 

		toShow=new GameObject[itemsRequired.Length];
		for(int i=0;i<itemsRequired.Length;i++){
			toShow[i]=allTools[itemsRequired[i]];
		}
		foreach(GameObject obj in allTools){
			obj.SetActive(false);
		}
		for(int i=0;i<toShow.Length;i++){
			// Shown tools are spaced 1.2 units apart along x, starting from the first tool's x;
			// for example, the third shown tool sits at x0 + 2.4.
			toShow[i].transform.localPosition= new Vector3(allTools[0].transform.localPosition.x+1.2f*i,toShow[i].transform.localPosition.y,toShow[i].transform.localPosition.z);
			toShow[i].SetActive(true);
		}
	}
	
	void Update () {
	
	}
}
