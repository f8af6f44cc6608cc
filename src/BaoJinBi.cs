/*
 * Spins a pickup and lets it fall under an added downward force until y reaches 1. It is then
 * pinned at y 1, has its rigidbody velocity zeroed and homes toward a point 1 unit above the
 * Player. Within 1.5 units it calls pl.chijinbi and destroys itself. While pl.reqiqiu holds, a
 * homing piece at or below y 500 is destroyed without that call. A resource effect follows
 * pl.ShuangJinBiBool.
 */
using UnityEngine;

public class BaoJinBi : MonoBehaviour {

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
        if (pl.ShuangJinBiBool)
        {
            // Unity's overloaded null check treats a destroyed effect as null, so the effect is
            // recreated whenever the flag turns back on.
            if (tx == null)
            {
                tx = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/9_ShuangBeiJinBi"));
                tx.transform.parent = this.transform;
                tx.transform.localPosition = new Vector3(0, 0, 0);
            }

        }
        else
        {
            if (tx != null)
            {
                Destroy(tx);
            }
        }

        if (Key)
        {
            //被吸过去的时候移动
            if (pl.reqiqiu)
            {
                if (this.transform.position.y <= 500)
                {
                    Destroy(this.gameObject);
                    return;
                }
            }
            // The piece steps 70 units per second along the unit vector to the target; at 60
            // frames per second that is about 1.17 units, which is below the 1.5 pickup radius.
            this.transform.position += -(this.transform.position - (pl.gameObject.transform.position + new Vector3(0, 1, 0))).normalized * 70 * Time.deltaTime;
            if ((this.transform.position - (pl.gameObject.transform.position + new Vector3(0, 1, 0))).magnitude <= 1.5f)
            {
                pl.chijinbi();
                Destroy(this.gameObject);
            }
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
                this.rigidbody.AddForce(new Vector3(0, -3000 * Time.deltaTime, 0));
            }
        }
    }
}
