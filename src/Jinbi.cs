/*
 * Spins a pickup that is taken at once if it spawns within 1.5 units of the point 1 unit above the
 * Player. Otherwise, once Key is set by an active magnet within z 30, it moves to that point at 70
 * units per second and calls pl.chijinbi on arrival. While pl.reqiqiu holds, it is destroyed at or
 * below y 500. It is also removed below z xiaoshi.
 */
using UnityEngine;

public class Jinbi : MonoBehaviour {

    // Use this for initialization
    public Player pl;
    public bool Key;
    public GameObject tx;
    public float xiaoshi;
    public Vector3 xx = Vector3.zero;
    void Start()
    {
        pl = GameObject.Find("Player").GetComponent<Player>();
        this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        if (Vector3.Distance(this.transform.position, pl.gameObject.transform.position + new Vector3(0, 1, 0)) <= 1.5f)
        {
            pl.chijinbi();
            Destroy(this.gameObject);
        }
        //被吸过去的时候移动
        if (pl.reqiqiu)
        {
            if (this.transform.position.y <= 500)
            {
                Destroy(this.gameObject);
            }
        }
    }

    // Update is called once per frame
    void Update () {
       if(pl.ShuangJinBiBool)
        {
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
        this.transform.Rotate(0, 100 * Time.deltaTime, 0);
        if (pl.MagnetKey > 0)
        {
            // Key is never cleared in this class, so a pickup that has started homing keeps homing
            // after MagnetKey drops to 0.
            if (this.transform.position.z < 30)
            {
                Key = true;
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
            // MoveTowards caps the step at the remaining distance, so the pickup cannot overshoot
            // the target point.
            this.transform.position = Vector3.MoveTowards(this.transform.position, pl.gameObject.transform.position + new Vector3(0, 1, 0), 70 * Time.deltaTime);
            if (Vector3.Distance(this.transform.position, pl.gameObject.transform.position + new Vector3(0, 1, 0)) <= 1.5f)
            {
                pl.chijinbi();
                Destroy(this.gameObject);
            }
        }
        // xiaoshi is 0 unless assigned, in which case anything past z 0 is removed.
        if (this.transform.position.z < xiaoshi)
        {
            Destroy(this.gameObject);
        }
	}
}
