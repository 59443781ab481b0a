/*
 * On touching a Teeth collider while empty, grabs that tooth as a child, closes both hands and
 * tells TeethController which tooth it is. On mouse release, the tooth gets a Rigidbody2D,
 * DestroyMe(1) is called and the hands rotate back.
 */
using UnityEngine;

public class ToothRemover : MonoBehaviour {
	public DragObjectBase myBase;
	public DeseaseType targetType;
	public GameObject[] hands;
	public float[] objRotations=new float[2];
	void Start () {
		// If any hands are set, at least two are needed; FreeHands restores their starting z
		// angles.
		if(hands.Length>0){
			objRotations[0]=hands[0].transform.eulerAngles.z;
			objRotations[1]=hands[1].transform.eulerAngles.z;
		}

	}
	void OnTriggerEnter2D(Collider2D cold){
		Debug.Log ("--- spray hits.. "+cold.name);
		if(cold.tag=="Teeth" && targetType==null){
			targetType = cold.GetComponent<DeseaseType>();

			cold.transform.position=transform.parent.position;
			cold.transform.parent=transform;
			JoinHands();
			// The tooth number is parsed from the name after its fifth character, so names must be
			// five characters followed by digits.
			Debug.Log ("--***"+cold.name.Substring(5,cold.name.Length-5));
			TeethController.instance.ShowTooth(int.Parse(cold.name.Substring(5,cold.name.Length-5)));


			InGameSounds.instance.PlaySound(InGameSounds.toothRemove);
		}
	}

	void OnTriggerExit(){
		targetType=null;

	}

	public void Update(){
		if(Input.GetMouseButtonDown(0)){

		}
		if(Input.GetMouseButtonUp(0) && targetType && targetType.gameObject.GetComponent<Rigidbody2D>()==null){
			targetType.gameObject.AddComponent<Rigidbody2D>();
			targetType.DestroyMe(1);
			FreeHands();
		}
	}

	void JoinHands(){
		iTween.RotateTo(hands[0],iTween.Hash("z",-2,"time",0.5f));
		iTween.RotateTo(hands[1],iTween.Hash("z",2,"time",0.5f));
	}

	void FreeHands(){
		iTween.RotateTo(hands[0],iTween.Hash("z",objRotations[0],"time",1));
		iTween.RotateTo(hands[1],iTween.Hash("z",objRotations[1],"time",1));
	}


}
