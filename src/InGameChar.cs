/*
 * Sets the character Animator's "CharState" to 1 while a drag tool is held and back to 0 on
 * release.
 */
using UnityEngine;

public class InGameChar : MonoBehaviour
{
	private Animator myAnim;

	private void Start()
	{
		myAnim = GetComponentInChildren<Animator>();
	}

	private void OnEnable()
	{
		DragObjectBase.toolHoldEvent += ScareAnim;
		DragObjectBase.toolReleaseEvent += NormalAnim;
	}

	private void OnDisable()
	{
		// Unsubscribing on disable stops the static events from calling a disabled character.
		DragObjectBase.toolHoldEvent -= ScareAnim;
		DragObjectBase.toolReleaseEvent -= NormalAnim;
	}

	private void ScareAnim()
	{
		if (myAnim)
		{
			myAnim.SetInteger("CharState", 1);
		}
	}

	private void NormalAnim()
	{
		if (myAnim)
		{
			myAnim.SetInteger("CharState", 0);
		}
	}
}
