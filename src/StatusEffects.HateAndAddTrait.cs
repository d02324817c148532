/*
 * Scores how much hate a named status effect generates and sets the agent's dontHate flag as a
 * side effect. It also provides shorter AddTrait overloads that forward to the three-argument
 * form, filling the omitted flags with false.
 */
using UnityEngine;

public partial class StatusEffects : MonoBehaviour
{
    public int GetStatusEffectHate(string statusEffectName)
    {
        // The flag is reset on every call so a value left by an earlier lookup never carries over;
        // only the beneficial names below set it back to true.
        agent.dontHate = false;

        switch (statusEffectName)
        {
            // Beneficial cases set dontHate and break, so they fall to the final return and yield
            // 0; for example "Fast" gives 0 with dontHate true.
            case "Accurate":
                agent.dontHate = true;
                break;
            case "AlwaysCrit":
                agent.dontHate = true;
                break;
            case "Fast":
                agent.dontHate = true;
                break;
            case "IncreaseAllStats":
                agent.dontHate = true;
                break;
            case "Invincible":
                agent.dontHate = true;
                break;
            case "Invisible":
                agent.dontHate = true;
                break;
            case "KillerThrower":
                agent.dontHate = true;
                break;
            case "NiceSmelling":
                agent.dontHate = true;
                break;
            case "NumbToPain":
                agent.dontHate = true;
                break;
            case "RegenerateHealth":
                agent.dontHate = true;
                break;
            case "Resurrection":
                agent.dontHate = true;
                break;
            case "Strength":
                agent.dontHate = true;
                break;

            // Each harmful effect returns 5 directly and leaves dontHate false; for example
            // "Poisoned" gives 5.
            case "Acid":
                return 5;
            case "BadVision":
                return 5;
            case "Confused":
                return 5;
            case "Cyanide":
                return 5;
            case "DecreaseAllStats":
                return 5;
            case "Dizzy":
                return 5;
            case "DizzyB":
                return 5;
            case "Drunk":
                return 5;
            case "Electrocuted":
                return 5;
            case "Frozen":
                return 5;
            case "HearingBlocked":
                return 5;
            case "Loud":
                return 5;
            case "Nicotine":
                return 5;
            case "OnFire":
                return 5;
            case "Paralyzed":
                return 5;
            case "Poisoned":
                return 5;
            case "Shrunk":
                return 5;
            case "Slow":
                return 5;
            case "Tranquilized":
                return 5;
            case "Weak":
                return 5;
            case "Wet":
                return 5;
            case "WerewolfEffect":
                return 5;
            case "ZombieSpirit":
                return 5;
        }

        // Unmatched names, including null and names differing only in case, also return 0 but keep
        // dontHate false, unlike the beneficial names.
        return 0;
    }

    /// <summary>
    /// Both omitted flags default to false; callers needing isStarting use the next overload.
    /// </summary>
    public void AddTrait(string traitName)
    {
        AddTrait(traitName, false, false);
    }

    /// <summary>
    /// Only the last argument is fixed to false; isStarting passes through unchanged.
    /// </summary>
    public void AddTrait(string traitName, bool isStarting)
    {
        AddTrait(traitName, isStarting, false);
    }
}
