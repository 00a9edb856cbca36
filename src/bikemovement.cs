/*
 * Empty component: it adds no behaviour to the object it is attached to.
 */
using UnityEngine;

public class bikemovement : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
