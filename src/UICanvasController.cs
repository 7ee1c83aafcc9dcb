using UnityEngine;

public class UICanvasController : MonoBehaviour {

	// 0 menu, 1 credits, 2 settings: the Menu object's children 0, 1 and 2
	public GameObject[] canvas;
}
