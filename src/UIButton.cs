using UnityEngine;

/// <summary>
/// A sprite button: a click sends OnClickUp to this object's scripts and, when a target is set,
/// NAME_OnClickUp to the target, NAME being this button's name.
/// </summary>
public class UIButton : MonoBehaviour
{
	public GameObject target;

	void OnMouseUpAsButton ()
	{
		SendMessage("OnClickUp");
		if (target != null)
		{
			target.SendMessage(name + "_OnClickUp");
		}
	}
}
