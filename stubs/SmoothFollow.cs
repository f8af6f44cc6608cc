// Stands in for the standard-assets SmoothFollow camera script, with this project's PositionZ offset.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	/// <summary>Extra offset along z (the balloon section sets -5, the run sets it back to 0).</summary>
	public float PositionZ = 0f;

	/// <summary>Stays distance behind and height above the target, the height eased by heightDamping.</summary>
	void LateUpdate()
	{
		if (!target) return;
		Vector3 t = target.position;
		float y = Mathf.Lerp(transform.position.y, t.y + height, heightDamping * Time.deltaTime);
		transform.position = new Vector3(t.x, y, t.z - distance + PositionZ);
		transform.LookAt(target);
	}
}
