/*
 * A Unity component holding two public flags, isAlm and isLeif.
 */
using UnityEngine;

public class TotemScript : MonoBehaviour
{
	private void Scan()
	{
	}

	public bool isAlm;

	public bool isLeif;
}
