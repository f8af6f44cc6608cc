/*
 * Decides what a trigger contact does to the run. Obstacle-tagged objects, the object named
 * zhadanhei, and HuaDi-tagged objects hit outside Glide can kick the obstacle away, damage PL, or
 * stop the run through srg. The object named zhadan is handled on its own: touching it sets
 * TiZhadan on its ZhaDan component.
 */
using UnityEngine;

public class HitFace : MonoBehaviour
{
    public SceneRungame srg;
    public Player PL;

    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // HuaDi objects only count when PL is not gliding, while Obstacle and zhadanhei count in
        // any run state.
        if ((other.tag == "Obstacle" || other.gameObject.name == "zhadanhei" || (other.tag == "HuaDi" && PL.PlayerRunStatus != RunStatus.Glide)) )
        {
            // While FuHuoKey is above zero the hit is ignored entirely: no damage, no kick and no
            // zhadanhei effect.
            if (PL.FuHuoKey <= 0f)
            {
                // While accelerating, a tagged obstacle with a ZhangAiWu component is kicked
                // instead of dealing damage, and zhadanhei is left untouched.
                if (PL.Accelerate)
                {
                    if (other.tag == "Obstacle" || other.tag == "HuaDi")
                    {
                        var script = other.gameObject.GetComponent<ZhangAiWu>();
                        if (script != null)
                        {
                            script.SetFei();
                            Instantiate(Resources.Load("Audio/Kick"));
                        }
                    }
                }
                else
                {
                    if (other.gameObject.name== "zhadanhei")
                    {
                            GameObject zhadanTexiao = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/zhadanTexiao"));
                            zhadanTexiao.transform.position = other.transform.position;
                            Destroy(other.gameObject);
                    }
                    // XL_ZW_NEW_10 costs 5 through DotHeroHp. Every other hit costs 1, including a
                    // zhadanhei that was destroyed just above.
                    if (other.gameObject.name == "XL_ZW_NEW_10")
                    {
                        PL.DotHeroHp(5);
                    }
                    else
                    {
                        PL.DotHeroHp(1);
                    }
                    PL.DOTHP = true;
                    // When HP reaches zero or below, RunSpeed is zeroed so the scene stops
                    // scrolling.
                    if (PL.HP <= 0)
                    {
                        srg.RunSpeed = 0f;
                    }
                }
            }
        }
        // This check sits outside the blocks above, so it also runs while FuHuoKey is active or
        // while accelerating.
        if (other.gameObject.name == "zhadan")
        {
            other.GetComponent<ZhaDan>().TiZhadan = 1;
        }
    }
}
