/*
 * Spins a pickup and drops it under an added downward force until y reaches 1, then zeroes its
 * rigidbody velocity, pins it at y 1 and sets Key. From then on it moves toward a point 1 unit
 * above the Player at 70 units per second.
 */
using UnityEngine;

public class BaoZuanShi : MonoBehaviour {

    public Player pl;
	// Use this for initialization
    //计时器
    public float TimeKey;
    public bool Key;
    public Vector3 xx=Vector3.zero;
    public GameObject tx;
	void Start () {
        TimeKey = 0.3f;
        pl = GameObject.Find("Player").GetComponent<Player>();
        this.transform.rotation = Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0));
      
	}
	
	// Update is called once per frame
    void Update()
    {
        this.transform.Rotate(0, 100 * Time.deltaTime, 0);

          
        if (Key)
        {
            //被吸过去的时候移动
            this.transform.position += -(this.transform.position - (pl.gameObject.transform.position + new Vector3(0, 1, 0))).normalized * 70 * Time.deltaTime;
        }
        else
        {
            if (this.transform.position.y <= 1)
            {
                Key = true;
                rigidbody.velocity = new Vector3(0, 0, 0);
                this.transform.position = new Vector3(this.transform.position.x, 1f, this.transform.position.z);
            }
            else
            {
                // The force scales with frame time, so a 1/60 s frame adds a downward force of 50.
                this.rigidbody.AddForce(new Vector3(0, -3000 * Time.deltaTime, 0));
            }
        }
    }
}
