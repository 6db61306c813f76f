/*
 * Spins the object 200 degrees per second about its Y axis; StartFloating destroys it.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour
{
	public static CoinRotation instance;

	void Start()
	{
		instance = this;
	}

	void Update()
	{
		transform.Rotate(new Vector3(0f, 360f, 0f), 200f * Time.deltaTime);
	}

	public void StartFloating()
	{
		Destroy(gameObject);
	}
}
