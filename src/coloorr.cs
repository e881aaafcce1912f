/*
 * Recolors four tk2d sprites with one shared tint, chosen at random each time change is called;
 * Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class coloorr : MonoBehaviour
{
	public tk2dBaseSprite tk2dBaseSprite;
	public tk2dBaseSprite tk2dBaseSprite2;
	public tk2dBaseSprite tk2dBaseSprite3;
	public tk2dBaseSprite tk2dBaseSprite4;
	
	public void Start () 
	{
		
	}

	public float z;
	public void change ()
	{
		// The integer overload excludes the upper bound, so z is 1, 2, 3 or 4, and exactly one of
		// the four blocks below runs, giving all four sprites the same color.
		z = Random.Range (1,5);
		if (z == 1)
		{
			// Each Vector4 holds red, green, blue and alpha; every tint here is fully opaque.
			tk2dBaseSprite.color = new Vector4(0.2f,0.2f,0.4f,1);
			tk2dBaseSprite2.color = new Vector4(0.2f,0.2f,0.4f,1);
			tk2dBaseSprite3.color = new Vector4(0.2f,0.2f,0.4f,1);
			tk2dBaseSprite4.color = new Vector4(0.2f,0.2f,0.4f,1);
		}

		if (z == 2)
		{
			tk2dBaseSprite.color = new Vector4(0.8f,00,00,1);
			tk2dBaseSprite2.color = new Vector4(0.8f,00,00,1);
			tk2dBaseSprite3.color = new Vector4(0.8f,00,00,1);
			tk2dBaseSprite4.color = new Vector4(0.8f,00,00,1);
		}

		if (z == 3)
		{
			tk2dBaseSprite.color = new Vector4(00,0.4f,00,1);
			tk2dBaseSprite2.color = new Vector4(00,0.4f,00,1);
			tk2dBaseSprite3.color = new Vector4(00,0.4f,00,1);
			tk2dBaseSprite4.color = new Vector4(00,0.4f,00,1);
		}

		if (z == 4)
		{
			tk2dBaseSprite.color = new Vector4(0.1f,0.1f,0.5f,1);
			tk2dBaseSprite2.color = new Vector4(0.1f,0.1f,0.5f,1);
			tk2dBaseSprite3.color = new Vector4(0.1f,0.1f,0.5f,1);
			tk2dBaseSprite4.color = new Vector4(0.1f,0.1f,0.5f,1);
		}
	}
	
}
