using UnityEngine;

/// <summary>
/// Flies from its start to its end point; on arrival it calls its hit and destroys its object.
/// </summary>
public class Projectile : Obj
{
	public delegate void DelegateHit();

	public float[] damage;
	public Character own;
	public Character target;
	public float speed = 6;
	private Vector3 to;
	private DelegateHit hit;

	public static T Make<T>(string name, Vector3 from, Vector3 to) where T : Projectile
	{
		T ret = new GameObject(name).AddComponent<T>();
		ret.transform.position = from;
		ret.to = to;
		return ret;
	}

	public void SetHit(DelegateHit hit)
	{
		this.hit = hit;
	}

	private void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, to, speed * Time.deltaTime);
		if(!transform.position.Equals(to)) return;
		hit();
		Destroy(gameObject);
	}
}
