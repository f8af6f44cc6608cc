using UnityEngine;

/// <summary>
/// The run HUD's weapon skill: CastWeaponSkill() casts a wave that leaves the runner along the track, as wide
/// as the three lanes, and hits the monsters and obstacles it meets with the skill's damage.
/// </summary>
public class SkillScripts : MonoBehaviour
{
    public void CastWeaponSkill()
    {
        PlayerProperties ppts = PlayerProperties.ppts;
        GameObject wave = new GameObject("SkillEffects");
        wave.transform.position = Player.MyStaticPlayer.transform.position + new Vector3(0, 1, 0);
        BoxCollider box = wave.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(9, 2, 2);
        SkillEffects effects = wave.AddComponent<SkillEffects>();
        effects.MoveSpeed = 40;
        // The weapon's own skill, as the hero panel shows it: the first for weapon 0, else the second.
        effects.SkillATK = ppts.WeaponID == "0" ? ppts.WeaponSkillID1ATK : ppts.WeaponSkillID2ATK;
    }
}
