using UnityEngine;

/// <summary>
/// Runs in edit mode so the sorting layer also shows in the editor.
/// </summary>
[ExecuteInEditMode]
public class SetSortingLayer : MonoBehaviour {

	public string layer = string.Empty;
	public int depth = 0;
	// Use this for initialization
	void Start () 
	{
		renderer.sortingLayerName = layer;
		// A depth of zero leaves the renderer's existing sorting order unchanged.
		if(depth != 0)
		{
			renderer.sortingOrder = depth;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
