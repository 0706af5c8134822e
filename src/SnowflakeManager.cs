/*
 * Each frame, moves the object vertically by fallSpeed in local space; once its y is below
 * lowestY, it is put back at startingY.
 */
using UnityEngine;
using InControl;

public class SnowflakeManager : MonoBehaviour {


	public float fallSpeed = 1.0f;
	public float startingY = 4.0f;
	public float lowestY = 400f;

	
	// Update is called once per frame
	void Update ()
	{
		if (this.transform.position.y < lowestY)
		{
			this.transform.position = new Vector3(transform.position.x, startingY, transform.position.z);
		}
		else
		{
			this.transform.Translate(0, fallSpeed, 0);
		}
	}


	
}
