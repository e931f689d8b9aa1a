using UnityEngine;

/// <summary>
/// Selects which machine the crane controls drive: the crane scripts under the selected one run,
/// those under the other stop.
/// </summary>
public class RotationControlScript : MonoBehaviour {

	public GameObject digger;
	public GameObject lifter;

	public void SelectDigger(bool isDigger)
	{
		EnableCraneScripts(digger, isDigger);
		EnableCraneScripts(lifter, !isDigger);
	}

	void EnableCraneScripts(GameObject machine, bool enable)
	{
		// CraneObjective_1 assigns only the machine it uses, so the other one may be unset.
		if (machine == null) return;
		foreach (MonoBehaviour script in machine.GetComponentsInChildren<MonoBehaviour>(true))
		{
			if (script is CraneMovement || script is CraneBaseRotation || script is CraneArmRotation || script is CraneArmInOut)
			{
				script.enabled = enable;
			}
		}
	}
}
