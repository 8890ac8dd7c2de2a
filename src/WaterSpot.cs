/*
 * On load, each assigned slot of the first five fish objects is shown or hidden with even odds.
 */
using System;
using UnityEngine;

public class WaterSpot : MonoBehaviour
{
	private void Awake()
	{
		for (int i = 0; i < 5; i++)
		{
			if (this.fishObj[i] != null)
			{
				// The int overload returns 0 or 1.
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					this.fishObj[i].SetActive(true);
				}
				else
				{
					this.fishObj[i].SetActive(false);
				}
			}
		}
	}

	public GameObject[] fishObj = new GameObject[5];
}
