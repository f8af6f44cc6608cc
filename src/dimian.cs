/*
 * Each frame casts a ray straight down and records the height of the surface hit, keeping the last
 * value when nothing is hit.
 */
using UnityEngine;

public class dimian : MonoBehaviour
{
    public float RunPositionY;
    void Start()
    {

    }
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(this.transform.position, -Vector3.up, out hit))
        {
            RunPositionY = hit.point.y;//地图高度修正
        }
    }
}
