using UnityEngine;

public class Rank_Position : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pivot on the top edge, so the rect hangs down from the parent's origin.
		var rectTransform = GetComponent<RectTransform>();
		var pivot = rectTransform.pivot;
		rectTransform.pivot = new Vector2 (pivot.x, 1);
		transform.localPosition = Vector3.zero;
 	}
	
	// Update is called once per frame
	void Update () {
	}
}
