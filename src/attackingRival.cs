/*
 * Each frame, casts 10-unit rays to the right and left from just beside and above this object. It
 * sets the static rival flags on tallguyControls when a ray hits something tagged as an opponent.
 */
using UnityEngine;

public class attackingRival : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		RaycastHit hitInfo;
		// A flag changes only when its ray hits something. When a ray hits nothing, its flag keeps
		// its previous value.
		if (Physics.Raycast(transform.position + new Vector3(0.4f, 1f, 0f), Vector3.right, out hitInfo, 10f))
		{
			Debug.DrawRay(transform.position + new Vector3(0.4f, 1f, 0f), Vector3.right * 10f, Color.red);
			if (hitInfo.collider.tag.Contains("Opponent"))
			{
				tallguyControls.rivalOnRight = true;
				tallguyControls.rivalOnLeft = false;
			}
			else
			{
				tallguyControls.rivalOnRight = false;
			}
		}
		// Runs after the right ray, so when opponents are on both sides the left side wins and
		// rivalOnRight ends false.
		if (Physics.Raycast(transform.position + new Vector3(-0.4f, 1f, 0f), Vector3.left, out hitInfo, 10f))
		{
			Debug.DrawRay(transform.position + new Vector3(-0.4f, 1f, 0f), Vector3.left * 10f, Color.red);
			if (hitInfo.collider.tag.Contains("Opponent"))
			{
				tallguyControls.rivalOnLeft = true;
				tallguyControls.rivalOnRight = false;
			}
			else
			{
				tallguyControls.rivalOnLeft = false;
			}
		}
	}
}
