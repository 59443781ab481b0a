/*
 * Models one treatable problem on the character, worn down one step per MyFun call, with the step
 * chosen by myType. Most types count down, fade their material and, past a threshold, call
 * DestroyMe. DestroyMe reports to WinConditions, schedules destruction, spawns a blink effect and
 * plays a sound.
 */
using UnityEngine;

public class DeseaseType : MonoBehaviour
{
	public enum ThisType
	{
		fungus1,
		fungus2,
		removable,
		sideInfection,
		waterInside,
		mouthWater,
		toothHoles,
		mouthInjury,
		microObjects,
		innerViewObj,
		fungus3,
		blackInfection,
		brokenTooth,
		infectionBubble
	}

	public ThisType myType;

	public int myStrength = 150;

	/// <summary>
	/// Starting strength captured in Start and used as the fade step divisor; as a float,
	/// 1f/orgStrength gives a fraction.
	/// </summary>
	private float orgStrength;

	public Material myMet;

	public Color metClr;

	private GameObject blinkEffect;

	private void Start()
	{
		myMet = GetComponentInChildren<Renderer>().material;
		metClr = myMet.color;
		orgStrength = myStrength;
	}

	/// <summary>
	/// innerViewObj and brokenTooth have no branch, so a call does nothing for them.
	/// </summary>
	public void MyFun()
	{
		if (myType == ThisType.fungus1)
		{
			fungus1Fun();
		}
		else if (myType == ThisType.toothHoles)
		{
			fungus1Fun();
		}
		else if (myType == ThisType.blackInfection)
		{
			fungus1Fun();
		}
		else if (myType == ThisType.fungus2)
		{
			fungus2Fun();
		}
		else if (myType == ThisType.fungus3)
		{
			fungus2Fun();
		}
		else if (myType == ThisType.removable)
		{
			RemoveFun();
		}
		else if (myType == ThisType.sideInfection)
		{
			SideInfectionFun();
		}
		else if (myType == ThisType.waterInside)
		{
			WaterFillFun();
		}
		else if (myType == ThisType.mouthWater)
		{
			mouthWaterFun();
		}
		else if (myType == ThisType.mouthInjury)
		{
			mouthInjuryFun();
		}
		else if (myType == ThisType.microObjects)
		{
			fungus1Fun();
		}
		else if (myType == ThisType.infectionBubble)
		{
			infectionBubbleFun();
		}
	}

	private void fungus1Fun()
	{
		myStrength--;
		if (myStrength <= 10)
		{
			DestroyMe(0f);
		}
		// With myStrength 150, each call lowers alpha by 1/150; destruction starts at strength 10,
		// after 140 calls, when alpha has dropped by about 0.93.
		metClr.a -= 1f / orgStrength;
		myMet.color = metClr;
	}

	private void fungus2Fun()
	{
		myStrength--;
		if (myStrength <= 0)
		{
			DestroyMe(1f);
			// Adds a Rigidbody and removes the collider so the object can fall during its
			// one-second delayed destroy; the null check stops a second add on later calls.
			if (GetComponent<Rigidbody>() == null)
			{
				gameObject.AddComponent<Rigidbody>();
				Destroy(GetComponent<Collider>());
			}
		}
	}

	private void RemoveFun()
	{
		// Only counts down; nothing here destroys the object.
		myStrength--;
	}

	private void SideInfectionFun()
	{
		myStrength--;
		if (myStrength <= 0)
		{
			DestroyMe(1f);
		}
		metClr.a -= 1f / orgStrength;
		myMet.color = metClr;
	}

	private void mouthWaterFun()
	{
		myStrength--;
		if (myStrength <= 0)
		{
			DestroyMe(1f);
		}
		metClr.a -= 1f / orgStrength;
		myMet.color = metClr;
	}

	private void mouthInjuryFun()
	{
		DestroyMe(2f);
		iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time", 1.5f));
	}

	private void WaterFillFun()
	{
		// Rises by one per call, capped at 100; WaterCollectFun lowers it, floored at 0.
		myStrength++;
		if (myStrength >= 100)
		{
			myStrength = 100;
		}
	}

	public void WaterCollectFun()
	{
		myStrength--;
		if (myStrength <= 0)
		{
			myStrength = 0;
		}
	}

	public void infectionBubbleFun()
	{
		myStrength--;
		transform.localScale -= Vector3.one * 0.01f;
		if (myStrength <= 0f)
		{
			DestroyMe(0f);
		}
	}

	public void DestroyMe(float delay)
	{
		// Runs on WinConditions' instance, so the coroutine outlives this object's destruction.
		WinConditions.instance.StartCoroutine(WinConditions.instance.CalculateLeft(delay));
		Destroy(gameObject, delay);
		// Only one blink effect is spawned per object, even if DestroyMe runs again before the
		// delayed destroy.
		if (blinkEffect == null)
		{
			blinkEffect = EffectsController.instance.ShowEffect("BlinkAnim", transform.position);
		}
		if (RPlayer.obj)
		{
			RPlayer.obj.PlaySource3Clip(1, 0uL, " no char sound");
		}
	}
}
