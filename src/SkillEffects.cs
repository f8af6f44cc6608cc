/*
 * Moves a skill projectile along +z at MoveSpeed and removes it at z 100. When it hits a tagged
 * obstacle or enemy, it bursts four coins, then damages monsters and bosses or destroys other
 * targets.
 */
using UnityEngine;

public class SkillEffects : MonoBehaviour {
    public float MoveSpeed;
    public int SkillATK;
    // Use this for initialization
	void Start () {
	
	}
	
    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(0, 0, MoveSpeed * Time.deltaTime);
        if (transform.position.z >= 100)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Obstacle" || other.tag == "LouTi" || other.tag == "HuaDi" || other.tag == "feng" || other.tag == "Monsters" || other.tag == "zhadan" || other.tag == "Boss")
        {
            // An object named zhadan is skipped entirely: no coins and no damage.
            if (other.gameObject.name == "zhadan")
            {
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                GameObject coin = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_daoju_jinbi"));
                coin.name = "Coin";
                coin.transform.position = other.transform.position + new Vector3(0, 1.2F, 0);
                // Each coin gets an upward push of 1000 to 1099, sideways jitter within ±1 and
                // forward jitter within ±1000.
                coin.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
            }
            if (other.tag == "Monsters" || other.tag == "Boss")
            {
                other.gameObject.GetComponent<Monsters>().Lessblood(SkillATK, true);
            }
            else
            {
                Destroy(other.gameObject);
            }

        }



    }
}
