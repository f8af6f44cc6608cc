/*
 * Moves a bomb each frame by subtracting Runvector3 * Time.deltaTime from its position, with
 * TiZhadan as the state. At 0 it rolls toward lane PositionX and settles on the ground. At 1 it
 * aims once at BossVector3. Any other value flies it until it reaches the boss's z, then plays an
 * effect, calls DotHp(ATK) and destroys itself.
 */
using UnityEngine;

public class ZhaDan : MonoBehaviour {

    // Use this for initialization
    public float PositionX;
    public SceneRungame srg;
    public Vector3 Runvector3;
    public Vector3 BossVector3;
    public GameObject Bossobject;
    public int TiZhadan;
    public int ATK;
	void Start () {
        // Subtracting this vector brings x to PositionX in about one second and lowers y by 0.5
        // per second.
        Runvector3 = new Vector3(transform.position.x - PositionX, transform.position.y - .5f, srg.RunSpeed * 0.2f);
	}
	
	// Update is called once per frame
	void Update () {
        // Destroy takes effect after this frame, so the rest of Update still runs.
        if (transform.position.z <= 0)
            Destroy(gameObject);

        if (TiZhadan == 0)
        {
            if (PositionX == 0)
                Runvector3.x = 0;
            if (PositionX > 0)
                if (transform.position.x > PositionX)
                    transform.position = new Vector3(PositionX, transform.position.y, transform.position.z);
            if(PositionX<0)
                if (transform.position.x < PositionX)
                {
                    transform.position = new Vector3(PositionX, transform.position.y, transform.position.z);
                    Runvector3.x = 0;
                }

            if (transform.position.y <= 0.72f)
            {
                transform.position = new Vector3(transform.position.x, 0.72f, transform.position.z);
                Runvector3.y = 0;
                Runvector3.z = srg.RunSpeed * 1.3f;
            }
            else if (gameObject.name == "zhadan")
                Runvector3.z = srg.RunSpeed * 0.1f;
            else
                Runvector3.z = srg.RunSpeed * 0.6f;
        }
        else if (TiZhadan == 1)
        {
            TiZhadan = 2;
            // The x and y parts close the gap to the boss in about one second, and the negated z
            // moves the bomb forward at BossVector3.z units per second.
            Runvector3 = new Vector3(transform.position.x - BossVector3.x, transform.position.y - BossVector3.y,-BossVector3.z);
        }
        else if (transform.position.z >= BossVector3.z)
        {
            GameObject go1 = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_lihua"));
            go1.transform.position = transform.position;
            Bossobject.GetComponent<BossRun>().DotHp(ATK);
            Destroy(gameObject);
        }
        transform.position -= Runvector3 * Time.deltaTime;
	}
}
