/// <summary>
/// On attack, passes its int list to FlowerpotBox.a.Enter, clears the attacker's target and returns
/// true.
/// </summary>
public class PotBlock : Block {

	public System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();

	public override bool AttackedBy(Character attacker, Projectile projectile = null) {
		FlowerpotBox.a.Enter(list);
		attacker.target = null;
		return true;
	}

}
