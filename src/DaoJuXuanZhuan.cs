/*
 * Spins a collectible and, when it comes close to the Player, calls the Player method that matches
 * its own object name, passing its collider, and then destroys itself. Objects not named "qiqiu"
 * also start at a random yaw with a Ray_f effect child. In collection levels, an object whose name
 * equals PlayerProperties.ppts.CollectionType also triggers ChiSHouji.
 */
using UnityEngine;

public class DaoJuXuanZhuan : MonoBehaviour {
    private GameObject pl;
	// Use this for initialization
    private Player p_player;
	void Start () {
        if (this.gameObject.name != "qiqiu")
        {
            this.transform.rotation = Quaternion.Euler(new Vector3(0, UnityEngine.Random.Range(0, 360), 0));
            GameObject obj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Ray_f"));
            obj.transform.parent = this.transform;
            obj.transform.localPosition = new Vector3(0, 0, 0);
        
            
          
        }
        pl = GameObject.Find("Player");
        p_player = pl.GetComponent<Player>();

       //球上没有光圈
       
	}
	
	// Update is called once per frame
    void Update()
    {
        // The compared point copies the player's x and z but uses the player's y plus this
        // object's y, so the height term reduces to the player's own y. With the player at y 0,
        // offsets of 1 in x and z give about 1.41, which triggers pickup.
        if ((this.transform.position - new Vector3(pl.transform.position.x, pl.transform.position.y + this.transform.position.y, pl.transform.position.z)).magnitude < 1.5f)
        {
            // Names are compared exactly, so an object that still carries Unity's "(Clone)" suffix
            // matches none of these seven names and is simply destroyed.
            if (this.gameObject.name == "Props_Money_Glod")
            {
                p_player.ChiProps_Money_Glod(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Balloon")
            {
                p_player.ChiProps_Skill_Balloon(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Integral")
            {
                p_player.ChiProps_Skill_Integral(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Speed")
            {
                p_player.ChiProps_Skill_Speed(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Shoes")
            {
                p_player.ChiProps_Skill_Shoes(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Magnet")
            {
                p_player.ChiProps_Skill_Magnet(this.gameObject.collider);
            }
            if (this.gameObject.name == "Props_Skill_Shield")
            {
                p_player.ChiProps_Skill_Shield(this.gameObject.collider);
            }
            if (PlayerProperties.ppts.LevelType==LevelWindowType.COLLECTLEVEL)
            {
                if (this.gameObject.name == PlayerProperties.ppts.CollectionType)
                {
                    p_player.ChiSHouji(this.gameObject.collider);
                }
            }

            // Unity's bool conversion is false for an already destroyed object, so Destroy is
            // skipped in that case.
            if (this.gameObject)
            {
                Destroy(this.gameObject);
            }

        }

        this.transform.Rotate(0, 100 * Time.deltaTime, 0);
     
    }
}
