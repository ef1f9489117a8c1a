using UnityEngine;

/// <summary>
/// Lays its active children out in one row, centred, CellWidth apart. It lays out when enabled and
/// again at Start, so children removed right after instancing leave no gap.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float CellWidth = 160f;

	void OnEnable()
	{
		Reposition ();
	}

	void Start()
	{
		Reposition ();
	}

	void Reposition()
	{
		int count = 0;
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild (i).gameObject.activeSelf) {
				count++;
			}
		}
		// With three children at 160 the row sits at -160, 0 and 160.
		float x = -(count - 1) * CellWidth * 0.5f;
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild (i);
			if (child.gameObject.activeSelf) {
				child.localPosition = new Vector3 (x, 0f, 0f);
				x += CellWidth;
			}
		}
	}
}
