/*
 * Drives one obstacle according to its zg kind. Start adds a resource effect child for z_penshui
 * and z_fengsan. Update slides z_qiche and z_guntong toward lower z once they are within world z
 * 50; z_qiche plays its AudioSource once and z_guntong also rolls. SetFei switches the obstacle to
 * z_fei, detaching it and flying it along a fixed direction until it climbs to y 32. At that point
 * it spawns a xiaoshi resource and destroys itself.
 */
using UnityEngine;
public enum zhangai
{ 
   None,
   z_qiche,
   z_penshui,
   z_fengsan,
   z_guntong,
   z_fei,
}
public class ZhangAiWu : MonoBehaviour
{
    public zhangai zg;
    public Vector3 feiV3;
    public bool musicKey;
    // Use this for initialization
    void Start()
    {
        switch (zg)
        {
            case zhangai.None:
                break;
            case zhangai.z_qiche:
                break;
            case zhangai.z_penshui:
                GameObject penshui = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/PenShui"));
                // On the x > 0 side the effect gets a -90 degree yaw before parenting; assigning
                // parent keeps the world rotation, so the turn survives the attachment.
                if (this.transform.position.x > 0)
                {
                    penshui.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                }
                penshui.transform.parent = this.transform;
                penshui.transform.localPosition = new Vector3(0, 1.15f, 0);
                break;
            case zhangai.z_fengsan:
                GameObject feng = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Feng"));
                if (this.transform.position.x > 0)
                {
                    this.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    feng.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                }
                feng.transform.parent = this.transform;
                feng.transform.localPosition = new Vector3(0, 1.1f, 0);
                break;
            case zhangai.z_guntong:
                break;
            case zhangai.z_fei:
                break;
            default:
                break;
        }
     
    }
    public void SetFei()
    {
        //砸人
        this.zg = zhangai.z_fei;
        this.transform.parent = null;
        // Detaching keeps the world position. feiV3 is the unit vector from (0, 70, 150) to the
        // obstacle, and Update subtracts it, so the flight heads toward that point at 100 units
        // per second. From (0, 0, 10) the direction is about (0, -0.447, -0.894), which gives 44.7
        // units per second upward and reaches y 32 after about 0.72 s.
        feiV3 = this.transform.position - new Vector3(0, 70f, 150f);
        feiV3 = feiV3.normalized;
    }

    // Update is called once per frame
    void Update()
    {
        switch (zg)
        {
            case zhangai.None:
                break;
            case zhangai.z_qiche:
                if (this.transform.position.z < 50)
                {
                    // musicKey latches, so the sound starts only on the first frame below z 30.
                    // The object needs an AudioSource, or GetComponent returns null.
                    if (this.transform.position.z < 30&& !musicKey)
                    {
                        musicKey = true;
                        this.gameObject.GetComponent<AudioSource>().Play();
                    }
                    // The test reads world z but the move is applied to local z, so the motion
                    // happens in the parent's frame.
                    this.transform.localPosition -= new Vector3(0, 0, 20 * Time.deltaTime);
                }
                break;
            case zhangai.z_penshui:
                break;
            case zhangai.z_fengsan:
                break;
            case zhangai.z_guntong:
                this.transform.Rotate(new Vector3(-100 * Time.deltaTime, 0, 0));
                if (this.transform.position.z < 50)
                {
                    this.transform.localPosition -= new Vector3(0, 0, 20 * Time.deltaTime);
                }
                break;
            case zhangai.z_fei:
                this.transform.position-= feiV3 * (100 * Time.deltaTime);
                //旋转
                this.transform.Rotate(-1000 * Time.deltaTime, 0, 0);
                if (this.transform.position.y >= 32)
                {
                    GameObject xiaoshi = (GameObject)Instantiate(Resources.Load("xiaoshi"));
                    xiaoshi.transform.position = this.gameObject.transform.position;
                    Destroy(this.gameObject);
                }
                break;
            default:
                break;
        }

    }
}
