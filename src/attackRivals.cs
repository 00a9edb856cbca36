/*
 * Does the same side checks as attackingRival, but from 0.5 units up, and writes PlayerControl's
 * static flags.
 */
using UnityEngine;

public class attackRivals : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		RaycastHit hitInfo;
		if (Physics.Raycast(transform.position + new Vector3(0.4f, 0.5f, 0f), Vector3.right, out hitInfo, 10f))
		{
			Debug.DrawRay(transform.position + new Vector3(0.4f, 0.5f, 0f), Vector3.right * 10f, Color.red);
			if (hitInfo.collider.tag.Contains("Opponent"))
			{
				PlayerControl.rivalOnRight = true;
				PlayerControl.rivalOnLeft = false;
			}
			else
			{
				PlayerControl.rivalOnRight = false;
			}
		}
		// The left ray runs second, so an opponent on each side leaves rivalOnLeft true and
		// rivalOnRight false.
		if (Physics.Raycast(transform.position + new Vector3(-0.4f, 0.5f, 0f), Vector3.left, out hitInfo, 10f))
		{
			Debug.DrawRay(transform.position + new Vector3(-0.4f, 0.5f, 0f), Vector3.left * 10f, Color.red);
			if (hitInfo.collider.tag.Contains("Opponent"))
			{
				PlayerControl.rivalOnLeft = true;
				PlayerControl.rivalOnRight = false;
			}
			else
			{
				PlayerControl.rivalOnLeft = false;
			}
		}
	}
}
