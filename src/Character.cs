public class Character : Obj
{
	public Character target;
	public float hp;

	public UnityEngine.Vector3 position { get { return transform.position; } }

	/// <summary>
	/// A living target loses a random amount within the projectile's damage and reports the hit.
	/// </summary>
	public virtual bool AttackedBy(Character attacker, Projectile projectile = null)
	{
		if(hp <= 0) return false;
		hp -= UnityEngine.Random.Range(projectile.damage[0], projectile.damage[1]);
		return true;
	}
}
