using UnityEngine;

public class levelanim : MonoBehaviour
{
	public AnimationCurve acurve;//variable used to assign animation clip in inspector

	public Transform _transfoam;//we need transform component to set scale

	[Range(0.25f,5f)]

	public float scalespeed=.25f;//customize this value to achieve different animation speeds

	private float step;

	private float objscale;



	void Start ()
	{
		
		_transfoam = transform;//get transform component on game start and save for future use
		//so that we dont need to call GetComponent function on every update frame
	}



	void Update ()
	{
		
		// step is the curve time. At the default speed of 0.25, one pass from 0 to 1 takes 4
		// seconds.
		step += scalespeed * Time.deltaTime;//calculate this value on every update frame for smooth animation
		objscale = acurve.Evaluate(step);//evaluate animation curve value
		// The Vector2 converts with z set to 0, so only x and y follow the curve.
		_transfoam.localScale=new Vector2(objscale,objscale);//set scale
		
		// The reset comes after evaluation, so the curve is sampled at or just past 1 before it
		// wraps.
		if(step>=1f){
			
			step=0f;//reset animation
			
		}
		
	}
}
