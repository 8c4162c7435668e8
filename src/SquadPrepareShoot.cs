/*
 * A behavior-tree action that sets every unit of the owning squad to the named shoot handler and
 * always succeeds. TargetFinderType is stored and copied, but it is not used here.
 */
using UnityEngine;
using System;

[System.Serializable]
[CategorizeClassAttribute("Micro/SquadAction")]
public class SquadPrepareShoot : BehaviorNode
{
    public string ShootType;
    public string TargetFinderType;

    public SquadPrepareShoot()
    {
    }

    public SquadPrepareShoot(string shootType, string targetFinderType)
    {
        this.ShootType = shootType;
        this.TargetFinderType = targetFinderType;
    }

    protected override NodeState UpdateInternal()
    {
        // The owner is expected to be a Squad. Any other owner gives null here.
        Squad squad = CurrentOwner as Squad;

        foreach (Unit unit in squad.Units)
        {
            unit.SetCurrentShootHandler(this.ShootType);
        }

        return NodeState.Success;
    }

    protected override BehaviorNode CopyInternal()
    {
        return new SquadPrepareShoot(this.ShootType, this.TargetFinderType);
    }
}
