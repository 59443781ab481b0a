/*
 * A draggable tool whose per-frame update just runs the base drag update.
 */
using UnityEngine;

public class ToolBase : DragObjectBase {
	void Start () {
	}
	void Update () {
		UpdateFun();
	}
	public override void UpdateFun ()
	{
		base.UpdateFun ();
	}
}
