// Stands in for NGUI's UIGrid: lays its active children in rows of maxPerLine cells (0 = one row).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			int col = maxPerLine > 0 ? i % maxPerLine : i;
			child.localPosition = new Vector3(cellWidth * col, -cellHeight * row, child.localPosition.z);
			i++;
		}
	}
}
