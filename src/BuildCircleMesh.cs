using UnityEngine;

/// <summary>
/// The circle's arc from startAngle to endAngle (degrees, from the bottom), as points on the rim.
/// Built once; after ActivateUpdate it is rebuilt every frame, so an erase animation that moves
/// the angles shrinks it.
/// </summary>
public class BuildCircleMesh : MonoBehaviour {

	public float startAngle;
	public float endAngle = 360;
	public int segments = 60;
	public Vector3[] vertices;
	private bool update;
	
	void Start ()
	{
		Build ();
	}
	
	void Update ()
	{
		if(update)Build ();
	}
	
	public void ActivateUpdate ()
	{
		update = true;
	}
	
	void Build ()
	{
		float r = ((Circle)GetComponent (typeof(Circle))).r;
		float arc = Mathf.Max (0, endAngle - startAngle);
		int n = Mathf.CeilToInt (segments * arc / 360);
		vertices = new Vector3[n > 0 ? n + 1 : 0];
		for(int i = 0; i < vertices.Length; i++)
		{
			float a = (startAngle + arc * i / n) * Mathf.Deg2Rad;
			vertices[i] = new Vector3 (r * Mathf.Sin (a), -r * Mathf.Cos (a), 0);
		}
	}
}
