/*
 * Tiles a 50 by 50 grid of background copies at start, 25 units apart, covering -200 to 1025 on x
 * and y.
 */
using UnityEngine;

public class BackgroundHandler : MonoBehaviour {

	public GameObject backgroundToSpawn;

	// Use this for initialization
	void Start () 
	{
		for(int i = 0; i < 50; i++)
		{
			for(int j = 0; j < 50; j++)
			{
				int spacing = 25;
				Instantiate(backgroundToSpawn,new Vector3(-200+i*spacing,-200+j*spacing,0),Quaternion.identity);
			}
		}
	}
}
