/*
 * Draws a 0.4-radius sphere gizmo at this object in the editor, in the chosen colour.
 */
using UnityEngine;

public class draw_gizmos : MonoBehaviour {
	public Color color = Color.white;



	void OnDrawGizmos()	{
		Gizmos.color = color;
		Gizmos.DrawSphere (transform.position,0.4f);
	}
}
