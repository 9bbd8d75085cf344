/*
 * Builds an image object from a MeshRenderer and an Image, loading a texture from Resources when a
 * path is given. The other methods set the texture on that renderer, the world position and the
 * local z angle.
 */
using UnityEngine;

public class Image : Obj
{
	public static Image Make(string sprite = null)
	{
		GameObject go = new GameObject("Image");
		// The renderer goes on before the Image, so SetTexture can find it.
		go.AddComponent<MeshRenderer>();
		Image ret = go.AddComponent<Image>();
		if(sprite != null) ret.SetTexture(Resources.Load<Texture2D>(sprite));
		return ret;
	}

	public void SetTexture(Texture2D tex)
	{
		GetComponent<Renderer>().material.mainTexture = tex;
	}

	public void SetRotate(float degrees)
	{
		transform.localEulerAngles = new Vector3(0, 0, degrees);
	}

	public void SetPos(float x, float y, float z)
	{
		transform.position = new Vector3(x, y, z);
	}
}
