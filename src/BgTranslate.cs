/*
 * Moves this object backward along its local axis at 8 units per second.
 */
using UnityEngine;

public class BgTranslate : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Translate(Vector3.back * 8f * Time.deltaTime);
	}
}
